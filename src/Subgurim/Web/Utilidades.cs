/*
 * Static helpers that build unique identifiers, a fixed US culture, a digit-and-letter character
 * table and single-line JavaScript-ready text; no method calls another.
 */
using System.Globalization;
using System.Web;
using System;

namespace Subgurim.Web
{
	class Utilidades
	{
        #region propiedades de solo lectura

        /// <summary>
        /// Each read returns the current counter and then increments it, so successive reads give
        /// 0, 1, 2.
        /// </summary>
        private static int contador {
			get {
				return _contador++;
			}
		}

        private static string _idUnico = string.Empty;

		internal static string idUnico {
			get{
				string strGenerado = Guid.NewGuid().ToString();
				// Swapping hyphens for underscores leaves 36 characters of hex digits and
				// underscores.
				strGenerado = strGenerado.Replace("-","_");
				return strGenerado;
			}
		}

        /// <summary>
        /// Passing false ignores user overrides of the machine's regional settings.
        /// </summary>
        internal static readonly CultureInfo UsCulture = new CultureInfo("en-US", false);

        #endregion

        internal static char[] AlfaNumerico() {
            //recorrido en ascii
            int cActualN;
            int cFinN = '9';
            int cInicioA = 'A';
            int cFinA = 'Z';

            cActualN = '0';

            // Ten digits plus 26 letters give 36 slots, filled "0"–"9" then "A"–"Z".
            int cFin = cFinN - cActualN + 1;
            int cFin2 = cFinA - cInicioA + 1;

            int numeroTotal = cFin + cFin2;
            char[] aux = new char[numeroTotal];

            int pos = 0;

            for (int x=0; x < cFin; x++) {
                aux[pos++] = Convert.ToChar(x + cActualN);
            }
            for (int x=0; x < cFin2; x++) {
                aux[pos++] = Convert.ToChar(x + cInicioA);
            }

            return aux;
        }

        private static int _contador = 0;

		internal static string preparaStringJS(string entrada){
			string cadenaSalida = entrada;
			cadenaSalida = cadenaSalida.Replace("'", HttpUtility.HtmlEncode("'"));
			// Removing "\n\t" before "\n" also drops the tab after each newline; swapped, those
			// tabs would stay.
			cadenaSalida = cadenaSalida.Replace("\n\t",string.Empty);
			cadenaSalida = cadenaSalida.Replace("\n",string.Empty);

			return cadenaSalida;
		}

	}
}
