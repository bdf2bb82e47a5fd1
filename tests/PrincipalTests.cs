/*
 * Drives the main form and the forms it opens through a Ventanas callback. The callback receives
 * each form as it appears, fills its controls, presses its buttons and closes it, so the blocking
 * ShowDialog call returns. After each run the tests check the collected message texts and the
 * values captured inside the callback. They also check rows read back with Sql and the INI files
 * under Carpeta. Captured values go into locals and are asserted only after the dialog has closed.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SistemaRecosteo;
using SistemaRecosteo.Formularios;
using SistemaRecosteo.Properties;
using Xunit;

namespace Tests
{
    public class PrincipalTests : Entorno
    {
        [Fact]
        public void PrimerInicio_PideLaConfiguracionYCreaLaTablaDeLicencias()
        {
            // Removing both INI files makes this a first start, so the configuration form is the
            // first form the callback sees.
            File.Delete(Path.Combine(Carpeta, "Configuracion.ini"));
            File.Delete(Path.Combine(Carpeta, "Config.ini"));
            bool panelRojo = false;
            using (var ventanas = new Ventanas(form =>
            {
                if (form is frmConfiguracion)
                {
                    // The last assertion checks that this database path was written to
                    // Configuracion.ini by the save below.
                    Control<TextBox>(form, "txtNombreBD").Text = @"C:\Empresas\adPrueba";
                    Control<TextBox>(form, "txtServidor").Text = Servidor;
                    Control<TextBox>(form, "txtUsuario").Text = "sa";
                    Control<Button>(form, "btnGuardar").PerformClick();
                }
                if (form is frmPrincipal)
                {
                    // The panel's visibility is read while the form is still open, because the
                    // form is disposed once ShowDialog returns.
                    panelRojo = ((frmPrincipal)form).pLicInv.Visible;
                    form.Close();
                }
            }))
            {
                using (var principal = new frmPrincipal()) principal.ShowDialog();
                // Single also fails if any other message appeared during start-up, so the licence
                // question must be the only one.
                Assert.Contains("¿Desea registrar su licencia?", ventanas.Mensajes.Single());
            }
            Assert.True(panelRojo);
            Assert.False(Settings.Default.Licencia);
            // Counts user tables with this name in the system catalogue; exactly one means
            // start-up created the licence table.
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM sysobjects WHERE type = 'U' AND name = 'AYALicenciaCliente'").Single());
            Assert.Equal(@"C:\Empresas\adPrueba", new clsAdministradorINI(Path.Combine(Carpeta, "Configuracion.ini")).IniReadValue("ConfigBD", "NombreBD"));
        }

        [Fact]
        public void SegundoInicio_RechazaUnaLicenciaInventada()
        {
            // Creating the licence table and a company row beforehand sets up a start where the
            // table already exists.
            Sql("CREATE TABLE AYALicenciaCliente(idLicencia int IDENTITY(1,1) PRIMARY KEY,claveLicencia VARCHAR(MAX),fecha DATETIME)");
            Sql("INSERT INTO admEmpresas VALUES ('AAA010101AAA')");
            int tipoLicencia = -1;
            bool panelRojo = false;
            using (var ventanas = new Ventanas(form =>
            {
                // Message boxes reach the callback too. Texto may be null for a form, hence the
                // empty fallback. Answering Yes to the licence question opens the licence form.
                if ((Ventanas.Texto(form) ?? "").Contains("¿Desea registrar su licencia?"))
                {
                    form.DialogResult = DialogResult.Yes;
                }
                if (form is frmLicencia)
                {
                    Assert.Equal("Empresa: adPrueba", Control<Label>(form, "lblEmpresa").Text);
                    // An invented licence string, so registration must reject it. The licence type
                    // is read straight after the attempt, and the form is then cancelled.
                    Control<TextBox>(form, "txtLicencia").Text = System.Convert.ToBase64String(new byte[96]);
                    Control<Button>(form, "btnRegistrar").PerformClick();
                    tipoLicencia = ((frmLicencia)form).TipoLicenciaLocal;
                    Control<Button>(form, "btnCancelar").PerformClick();
                }
                if (form is frmPrincipal)
                {
                    panelRojo = ((frmPrincipal)form).pLicInv.Visible;
                    form.Close();
                }
            }))
            {
                using (var principal = new frmPrincipal()) principal.ShowDialog();
                // Last is used because the licence question comes earlier in the same list.
                Assert.Equal("La licencia no es válida.", ventanas.Mensajes.Last());
            }
            Assert.Equal(0, tipoLicencia);
            Assert.True(panelRojo);
            // The rejected licence left no stored key.
            Assert.Empty(Sql("SELECT claveLicencia FROM AYALicenciaCliente"));
        }

        [Fact]
        public void Recosteo_SinLicenciaSoloAvisa()
        {
            bool recosteoAbierto = false;
            using (var ventanas = new Ventanas(form =>
            {
                // The |= keeps the flag true once any recosteo form has appeared, even if other
                // forms follow.
                recosteoAbierto |= form is frmRecosteo;
                if (form is frmPrincipal)
                {
                    // Without a licence the button must only warn. The form is closed right after
                    // so ShowDialog returns.
                    Control<Button>(form, "btnRecosteo").PerformClick();
                    form.Close();
                }
            }))
            {
                using (var principal = new frmPrincipal()) principal.ShowDialog();
                Assert.Equal("dradaTia no cuenta con una licencia válida.", ventanas.Mensajes.Last());
            }
            Assert.False(recosteoAbierto);
        }

        [Fact]
        public void Configuracion_MuestraLoGuardadoYGuardaSoloAlAceptar()
        {
            // The callback has no type check because frmConfiguracion is the only form opened
            // here. The first dialog records the stored server, overwrites the box and cancels,
            // and the server assertion later shows that the edit was not kept.
            string servidorMostrado = null;
            using (new Ventanas(form =>
            {
                servidorMostrado = Control<TextBox>(form, "txtServidor").Text;
                Control<TextBox>(form, "txtServidor").Text = "otro";
                Control<Button>(form, "btnCancelar").PerformClick();
            }))
            using (var configuracion = new frmConfiguracion()) configuracion.ShowDialog();
            // The second dialog changes only the user and saves. The server is still expected to
            // hold the original value afterwards.
            using (new Ventanas(form =>
            {
                Control<TextBox>(form, "txtUsuario").Text = "usuario";
                Control<Button>(form, "btnGuardar").PerformClick();
            }))
            using (var configuracion = new frmConfiguracion()) configuracion.ShowDialog();
            var ini = new clsAdministradorINI(Carpeta + @"\Config.ini");
            Assert.Equal(Servidor, servidorMostrado);
            Assert.Equal(Servidor, ini.IniReadValue("Conexión", "Server"));
            Assert.Equal("usuario", ini.IniReadValue("Conexión", "InstUser"));
        }

        [Fact]
        public void AcercaDe_MuestraElVencimientoYCierra()
        {
            string vencimiento = null;
            using (new Ventanas(form =>
            {
                if (form is frmAcercaDe)
                {
                    // Without a licence the label is expected to end right after its caption, with
                    // no date.
                    vencimiento = Control<Label>(form, "lblVencimiento").Text;
                    Control<Button>(form, "btnCerrar").PerformClick();
                }
                if (form is frmPrincipal)
                {
                    Control<Button>(form, "btnAcercaDe").PerformClick();
                    form.Close();
                }
            }))
            using (var principal = new frmPrincipal()) principal.ShowDialog();
            Assert.Equal("Vencimiento de la licencia: ", vencimiento);
        }

        [Fact]
        public void Ventana_SeArrastraMinimizaYCierra()
        {
            Point antes = Point.Empty, despues = Point.Empty;
            FormWindowState estado = FormWindowState.Normal;
            using (new Ventanas(form =>
            {
                if (form is frmPrincipal)
                {
                    antes = form.Location;
                    // The private MouseDown handler is invoked directly with a left-button press
                    // at (5,5) on the footer panel. The form's location is expected to be
                    // unchanged afterwards.
                    typeof(frmPrincipal).GetMethod("MoverVentana_MouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(form, new object[] { Control<Panel>(form, "plFooter"), new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                    despues = form.Location;
                    Control<Button>(form, "btnMinimizar").PerformClick();
                    // Xvfb has no window manager to minimise the window, so the state the form was
                    // set to is read from the form itself.
                    estado = (FormWindowState)typeof(Form).GetField("window_state", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    Control<Button>(form, "btnCerrar").PerformClick();
                }
            }))
            using (var principal = new frmPrincipal())
            {
                principal.ShowDialog();
                // After btnCerrar the dialog has returned and the form is expected to be hidden.
                Assert.False(principal.Visible);
            }
            Assert.Equal(antes, despues);
            Assert.Equal(FormWindowState.Minimized, estado);
        }
    }
}
