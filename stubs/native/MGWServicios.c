/* Stand-in for MGWServicios.DLL, the accounting suite's SDK, a host program that is not rebuilt
 * here: only the calls the programs make. It keeps the state they imply (signed in, system named,
 * company open) and writes each recost to the bitacora log named by the caller, one line per
 * product, so a user can see what was recosted. Strings arrive as UTF-8. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_SIN_SESION 1
#define ERROR_SIN_SISTEMA 2
#define ERROR_EMPRESA_VACIA 3
#define ERROR_SIN_EMPRESA 4
#define ERROR_BITACORA 5

static int sesion, sistema, empresa;

void fInicioSesionSDK(const char *usuario, const char *contrasenia)
{
    sesion = 1;
}

int fInicioSesionSDKCONTPAQi(const char *campo, const char *valor)
{
    return sesion ? 0 : ERROR_SIN_SESION;
}

int fSetNombrePAQ(const char *nombre)
{
    if (!sesion)
        return ERROR_SIN_SESION;
    sistema = nombre && *nombre;
    return sistema ? 0 : ERROR_SIN_SISTEMA;
}

int fAbreEmpresa(const char *directorio)
{
    if (!sistema)
        return ERROR_SIN_SISTEMA;
    if (!directorio || !*directorio)
        return ERROR_EMPRESA_VACIA;
    empresa = 1;
    return 0;
}

void fCierraEmpresa(void)
{
    empresa = 0;
}

void fTerminaSDK(void)
{
    sesion = sistema = empresa = 0;
}

void fError(int numero, char *mensaje, int longitud)
{
    const char *texto;
    switch (numero) {
    case ERROR_SIN_SESION: texto = "No se ha iniciado sesion en el SDK"; break;
    case ERROR_SIN_SISTEMA: texto = "No se ha indicado el sistema"; break;
    case ERROR_EMPRESA_VACIA: texto = "No se indico la empresa"; break;
    case ERROR_SIN_EMPRESA: texto = "No hay una empresa abierta"; break;
    case ERROR_BITACORA: texto = "No se pudo escribir la bitacora"; break;
    default: texto = "Error desconocido"; break;
    }
    if (longitud > 0)
        snprintf(mensaje, longitud, "%s", texto);
}

int fRecosteoProducto(const char *producto, int ejercicio, int periodo, const char *c1,
                      const char *c2, const char *c3, const char *c4, const char *c5,
                      const char *c6, const char *bitacora, int sobreescribir, int aritmetico)
{
    char *ruta, *c;
    FILE *f;
    if (!empresa)
        return ERROR_SIN_EMPRESA;
    ruta = strdup(bitacora ? bitacora : "");
    for (c = ruta; *c; c++)
        if (*c == '\\')
            *c = '/';
    f = *ruta ? fopen(ruta, sobreescribir ? "w" : "a") : NULL;
    free(ruta);
    if (!f)
        return ERROR_BITACORA;
    fprintf(f, "%s\t%d\t%d\t%s\t%s\t%s\t%s\t%s\t%s\n", producto, ejercicio, periodo, c1, c2, c3,
            c4, c5, c6);
    fclose(f);
    return 0;
}
