/*
 * Declares the managed bindings for a native services library. Fixed-layout structs mirror the
 * record buffers that the library's add functions fill in. P/Invoke entry points cover sessions,
 * companies, products, customers and suppliers, documents and movements, plus a few Win32 registry
 * and directory calls. Most imports return an Int32 status code, and rError turns a nonzero code
 * into message text through fError. Several imports take no arguments, such as the edit, save and
 * delete calls, so they act on record state that the native side keeps between calls. String
 * fields in the structs are inline character arrays, so SizeConst sets their length limits.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace SDK {
    /// <summary>
    /// Holds only static members and nested types, so no state here belongs to an instance.
    /// </summary>
    class SDK {

        //dirección
        public struct tDireccion {
            /// <summary>
            /// No StructLayout is given, so this struct gets the default sequential layout with
            /// ANSI characters. Its fields are only Int32 values and one-byte chars, so packing
            /// never moves an offset. ByValTStr embeds a fixed char array, and the marshaler keeps
            /// at most SizeConst-1 characters plus a terminating null: cCodCteProv holds up to 30
            /// characters, and longer text is cut.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string cCodCteProv;
            /// <summary>
            /// cCodCteProv fills bytes 0–30, then one padding byte aligns this Int32 to offset 32.
            /// </summary>
            public System.Int32 cTipoCatalogo;
            public System.Int32 cTipoDireccion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string cNombreCalle;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string cNumeroExterior;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string cNumeroInterior;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string cColonia;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string cCodigoPostal;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string cTelefono1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string cTelefono2;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string cTelefono3;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string cTelefono4;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
            public string cEmail;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
            public string cDireccionWeb;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string cCiudad;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string cEstado;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string cPais;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string cTextoExtra;
        }

//Cliente-provedor

		[StructLayout(LayoutKind.Sequential, Pack=4)]
		public struct tCteProv{
			/// <summary>
			/// Pack=4 caps field alignment at 4 bytes, so each Double lands on the next 4-byte
			/// boundary rather than an 8-byte one. The native definition must use the same packing,
			/// or every field after the first Double is read from the wrong offset.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=31)]
			public System.String cCodigoCliente;
		 	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=61)]
		  	public System.String cRazonSocial;
		  	/// <summary>
		  	/// Dates travel as text in a 24-char slot (23 usable characters); the struct imposes no
		  	/// format on them.
		  	/// </summary>
		  	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=24)]
		  	public System.String cFechaAlta;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=21)]
		  	public System.String cRFC;
		  	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=21)]
		  	public System.String cCURP;
		  	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=51)]
		  	public System.String cDenComercial;
		 	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=51)]
		 	public System.String cRepLegal;
		  	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=61)]
		  	public System.String cNombreMoneda;
		 	public System.Int32 cListaPreciosCliente;
		  	public System.Double cDescuentoMovto;
		  	public System.Int32 cBanVentaCredito;
		  	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=4)]
		  	public System.String cCodigoValorClasificacionCliente1;
		  	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=4)]
		  	public System.String cCodigoValorClasificacionCliente2;
		  	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=4)]
		  	public System.String cCodigoValorClasificacionCliente3;
		  	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=4)]
		  	public System.String cCodigoValorClasificacionCliente4;
		  	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=4)]
		  	public System.String cCodigoValorClasificacionCliente5;
		  	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=4)]
		  	public System.String cCodigoValorClasificacionCliente6;
		   	public System.Int32 cTipoCliente;
		   	public System.Int32 cEstatus;
		   	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=24)]
		   	public System.String cFechaBaja;
		   	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=24)]
		   	public System.String cFechaUltimaRevision;
			public System.Double cLimiteCreditoCliente;
		   	public System.Int32 cDiasCreditoCliente;
		   	public System.Int32 cBanExcederCredito ;
		   	public System.Double cDescuentoProntoPago;
		   	public System.Int32 cDiasProntoPago;
		   	/// <summary>
		   	/// Being private, this field can't be set from outside the struct. It still takes its
		   	/// 8-byte slot in the sequential layout between cDiasProntoPago and cDiaPago, so
		   	/// removing it would shift every later field.
		   	/// </summary>
		   	private double cInteresMoratorio;
		   	public System.Int32 cDiaPago;
		   	public System.Int32 cDiasRevision;
		   	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=21)]
		   	public System.String cMensajeria;
		   	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=61)]
		   	public System.String cCuentaMensajeria;
		   	public System.Int32 cDiasEmbarqueCliente;
		   	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=31)]
		   	public System.String cCodigoAlmacen;
		   	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=31)]
		   	public System.String cCodigoAgenteVenta;
		   	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=31)]
		   	public System.String cCodigoAgenteCobro;
		   	public System.Int32 cRestriccionAgente;
			public System.Double cImpuesto1;
			public System.Double cImpuesto2;
			public System.Double cImpuesto3;
			public System.Double cRetencionCliente1;
			public System.Double cRetencionCliente2;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=4)]
			public System.String cCodigoValorClasificacionProveedor1;
		   	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=4)]
		   	public System.String cCodigoValorClasificacionProveedor2;
		   	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=4)]
		   	public System.String cCodigoValorClasificacionProveedor3;
		   	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=4)]
		   	public System.String cCodigoValorClasificacionProveedor4;
		   	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=4)]
		   	public System.String cCodigoValorClasificacionProveedor5;
		   	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=4)]
		   	public System.String cCodigoValorClasificacionProveedor6 ;
		   	public System.Double cLimiteCreditoProveedor;
		   	public System.Int32 cDiasCreditoProveedor;
		   	public System.Int32 cTiempoEntrega;
		   	public System.Int32 cDiasEmbarqueProveedor;
			public System.Double cImpuestoProveedor1;
			public System.Double cImpuestoProveedor2;
			public System.Double cImpuestoProveedor3;
			public System.Double cRetencionProveedor1;
			public System.Double cRetencionProveedor2;
		   	public System.Int32 cBanInteresMoratorio;
		   	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=51)]
		   	public System.String cTextoExtra1;
		   	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=51)]
		   	public System.String cTextoExtra2;
		   	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=51)]
		   	public System.String cTextoExtra3;
		   	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=51)]
		   	public System.String cFechaExtra;
		   	public System.Double cImporteExtra1;
		   	public System.Double cImporteExtra2;
		   	public System.Double cImporteExtra3;
		   	public System.Double cImporteExtra4;
		}

//Documentos

		[StructLayout(LayoutKind.Sequential, Pack=4)]
		public struct tDocumento{
			/// <summary>
			/// With Pack=4, aFolio takes bytes 0–7 and aNumMoneda bytes 8–11, so aTipoCambio starts
			/// at 12 instead of the 16 that 8-byte alignment would give.
			/// </summary>
			public System.Double aFolio;
			public System.Int32 aNumMoneda;
			public System.Double aTipoCambio;
			public System.Double aImporte;
			public System.Double aDescuentoDoc1;
			public System.Double aDescuentoDoc2;
			public System.Int32 aSistemaOrigen ;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=31)]
			public System.String aCodConcepto ;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=12)]
			public System.String aSerie ;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=24)]
			public System.String aFecha ;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=31)]
			public System.String aCodigoCteProv ;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=31)]
			public System.String aCodigoAgente ;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=21)]
			public System.String aReferencia ;
			public System.Int32 aAfecta ;
			public System.Double aGasto1 ;
			public System.Double aGasto2 ;
			public System.Double aGasto3 ;
		}

//Movimientos

		[StructLayout(LayoutKind.Sequential, Pack=4)]
		public struct tMovimiento {
			/// <summary>
			/// Same Pack=4 rule: aConsecutivo takes bytes 0–3 and aUnidades starts at 4.
			/// </summary>
			public System.Int32 aConsecutivo ;
			public System.Double aUnidades ;
			public System.Double aPrecio ;
			public System.Double aCosto ;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=31)]
			public System.String aCodProdSer ;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=31)]
			public System.String aCodAlmacen ;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=21)]
			public System.String aReferencia ;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=31)]
			public System.String aCodClasificacion ;
		}

        public class constantes {
        }

        /// <summary>
        /// Static, so a single value is shared by every caller in the process.
        /// </summary>
        public static int lError;
        /// <summary>
        /// A byte, matching the parameter type of fInicializaLicenseInfo.
        /// </summary>
        public static byte lLicencia;

        // MGWServicios:
        //Login

        [DllImport("MGWServicios.DLL")]
        public static extern void fInicioSesionSDK(String aUsuario, String aContrasenia);
        /// <summary>
        /// No CharSet is set on these imports, so String arguments go out as null-terminated ANSI
        /// text. Unlike fInicioSesionSDK, which returns nothing, this login takes a field/value
        /// pair and returns a status code.
        /// </summary>
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fInicioSesionSDKCONTPAQi(String aCampo, String aValor);

        // Directorio
        [DllImport("advapi32.dll", CharSet = CharSet.Auto)]
        public static extern Int32 RegOpenKeyEx([System.Runtime.InteropServices.In] System.UIntPtr hKey, string subKey, Int32 ulOptions, Int32 samDesired, out System.UIntPtr hkResult);

        /// <summary>
        /// Releases a handle obtained through RegOpenKeyEx's hkResult, and each successful open
        /// needs one matching close. RegOpenKeyEx above uses CharSet.Auto, which binds to the
        /// wide-character entry point on current Windows. Both calls return a Win32 error code,
        /// where 0 means success.
        /// </summary>
        [DllImport("advapi32")]
        public static extern Int32 RegCloseKey([System.Runtime.InteropServices.In] System.UIntPtr hKey);

        /// <summary>
        /// lpcbData counts bytes, but the StringBuilder's capacity counts UTF-16 chars. A 256-char
        /// builder therefore needs lpcbData = 512 on input, and on return the value holds the bytes
        /// actually written.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "RegQueryValueExW", CharSet = CharSet.Unicode, SetLastError = true)]
        static public extern Int32 RegQueryValueEx(System.UIntPtr hKey, string lpValueName, Int32 lpReserved, out uint lpType, System.Text.StringBuilder lpData, ref uint lpcbData);

        /// <summary>
        /// Changes the current directory for the whole process, so every relative path resolved
        /// afterward is affected. A nonzero result means success.
        /// </summary>
        [DllImport("kernel32")]
        public static extern int SetCurrentDirectory(string pPtrDirActual);

        /// <summary>
        /// Returns a status code that rError can turn into text.
        /// </summary>
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fInicializaSDK();

        [DllImport("MGWServicios.DLL")]
        public static extern void fTerminaSDK();

        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fSetNombrePAQ(String aNombrePAQ);

        /// <summary>
        /// Takes a directory path; fCierraEmpresa takes nothing, so it closes whatever the native
        /// side has open.
        /// </summary>
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fAbreEmpresa(String Directorio);

        [DllImport("MGWServicios.DLL")]
        public static extern void fCierraEmpresa();

        /// <summary>
        /// Writes up to Longitud characters of the message for NumeroError into Mensaje, so the
        /// builder's capacity must be at least Longitud.
        /// </summary>
        [DllImport("MGWServicios.DLL")]
        public static extern void fError(Int32 NumeroError, StringBuilder Mensaje, Int32 Longitud);

        /// <summary>
        /// Takes a byte, the same type as lLicencia.
        /// </summary>
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fInicializaLicenseInfo(byte lSistema);


        /// Modificando Productos

        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fBuscaProducto(string aCodProducto);
        /// <summary>
        /// Takes no arguments, so it edits the product the native side currently holds.
        /// </summary>
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fEditaProducto();

        /// <summary>
        /// The field name and value are both strings, so numeric values must be formatted as text
        /// before they are set.
        /// </summary>
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fSetDatoProducto(string aCampo, string aValor);

        /// <summary>
        /// Takes no arguments, so it saves the product the native side currently holds.
        /// </summary>
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fGuardaProducto();

        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fEliminarProducto(string aCodProducto);
        
        /// <summary>
        /// The native side writes the field value into aValor; aLen must not exceed the
        /// StringBuilder's capacity.
        /// </summary>
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fLeeDatoProducto(string aCampo, StringBuilder aValor, Int32 aLen);

        ///********Modificando Clientes y Proveedores
        
        //Clientes y Proveedores
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fAltaCteProv(ref Int32 aIdCteProv, ref tCteProv astCteProv);

        /// <summary>
        /// Both arguments go by reference: the struct is passed as a pointer, and any changes the
        /// native side makes are copied back into it.
        /// </summary>
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fAltaDireccion(ref int tipoDireccion, ref tDireccion tDireccion);

        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fBuscaCteProv(string aCodCteProv);

        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fLeeDatoCteProv(string aCampo, StringBuilder aValor, Int32 aLen);

        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fSetDatoCteProv(string aCampo, string aValor);

        /// Documentos
        ////Comprar productos
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fBorraDocumento();

        /// <summary>
        /// A concept code, series and folio identify a document; fEntregEnDiscoXML and
        /// fAfectaDocto_Param take the same three values.
        /// </summary>
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fEmitirDocumento(string aCodCOncepto, string aSerie, double aFolio, string aPassword, string aArchivoAdicional);

        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fEntregEnDiscoXML(string aCodCOncepto, string aNumSerie, double aFolio, Int32 aFormato, string aFormatoAmig);

        ///*** Documentos
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fAltaDocumento(ref Int32 aIdDocumento, ref tDocumento atDocumento);

        /// <summary>
        /// The explicit LPStr matches the ANSI default. The bool is marshaled as a 4-byte Win32
        /// BOOL, with true sent as nonzero.
        /// </summary>
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fAfectaDocto_Param([MarshalAs(UnmanagedType.LPStr)]string aCodConcepto, [MarshalAs(UnmanagedType.LPStr)]string aSerie, double aFolio, bool aAfecta);


        //serie folio
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fSiguienteFolio([MarshalAs(UnmanagedType.LPStr)]string aCodConcepto, [MarshalAs(UnmanagedType.LPStr)]StringBuilder aSerie, ref double aFolio);

        /// <summary>
        /// Finds a document by numeric id, unlike the calls above that use the concept, series and
        /// folio.
        /// </summary>
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fBuscarIdDocumento(Int32 aIdDocumento);

        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fEditarDocumento();
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fSetDatoDocumento(string aCampo, string aValor);

        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fGuardaDocumento();

        /// <summary>
        /// Like the other read calls, this writes into a caller-owned buffer of length aLen.
        /// </summary>
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fLeeDatoDocumento(string aCampo, StringBuilder aValor, Int32 aLen);

        ///*** Movimientos
        //// comprar productos
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fAltaMovimiento(Int32 aIdDocumento, ref Int32 aIdMovimiento, ref tMovimiento atMovimiento);

        /// <summary>
        /// All ten arguments are strings, including the movement id, units and exchange rate, so
        /// numeric values must be formatted as text.
        /// </summary>
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fAltaMovimientoSeriesCapas_Param(string aIdMovimiento, string aUnidades, string aTipoCambio, string aSeries, string aPedimento, string aAgencia, string aFechaPedimento, string aNumeroLote, string aFechaFabricacion, string aFechaCaducidad);
        /// <summary>
        /// Takes the movement id as an Int32, unlike the string id that
        /// fAltaMovimientoSeriesCapas_Param takes.
        /// </summary>
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fCalculaMovtoSerieCapa(Int32 lIdMovimiento);

        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fBuscarIdMovimiento(Int32 aIdMovimiento);

        /// <summary>
        /// Takes no arguments, so it acts on the movement the native side currently holds.
        /// </summary>
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fEditarMovimiento();

        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fSetDatoMovimiento(string aCampo, string aValor);

        /// <summary>
        /// Saves the movement being edited; like the other save calls, it returns a status code.
        /// </summary>
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fGuardaMovimiento();

        //Regresa la existencia de un Producto/Almacen a una fecha determinada
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fRegresaExistencia(String aCodigoProducto, String aCodigoAlmacen, String aAnio, String aMes, String aDia, ref System.Double aExistencia);
        
        //Recosteo
        [DllImport("MGWServicios.DLL")]
        public static extern Int32 fRecosteoProducto(String aCodigoProducto, Int32 aEjercicio, Int32 aPeriodo, String aCodigoClasificacion1, String aCodigoClasificacion2, String aCodigoClasificacion3, String aCodigoClasificacion4, String aCodigoClasificacion5, String aCodigoClasificacion6, String aNombreBitacora, Int32 aSobreEscribirBitacora, Int32 aEsCalculoArimetico);


        /// <summary>
        /// Maps a status code to message text. For example, rError(0) returns "" without calling
        /// native code, while any nonzero code returns whatever text fError wrote.
        /// </summary>
        public static String rError(Int32 iError)
        {
            // The capacity of 1024 matches the length passed to fError, so any message longer than
            // that is cut to fit.
            StringBuilder Buffer = new StringBuilder(1024);
            // Zero is treated as no error, so fError is only called for nonzero codes.
            if (iError != 0)
            {
                SDK.fError(iError, Buffer, 1024);
                return Buffer.ToString();
            }
            else
                return "";
        }
    }
}
