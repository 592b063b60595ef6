/*
 * Holds one row of the operations query as string properties plus a single DateTime, each property
 * a direct pass-through to its private field. INFO_DESPACHOSDA.loadINFO_DESPACHOS creates an
 * instance and fills only the properties whose column is not NULL. Unset properties keep the
 * defaults declared here.
 */
using System;

namespace Busqueda_Avanzada
{
	public class INFO_DESPACHOS
	{
		#region Data Members
		private string _DESPACHO;
		private string _DESTINACION;
		private string _IDENTIFICADOR_PROPIO;
		private string _COMPRADOR_VENDEDOR;
		private string _CUIT_IMPO_EXPO;
		private string _DIVISA_FOB;
		/// <summary>
		/// MONTO_FOB and PESO_BRUTO_BULTOS hold the database value after ToString, so their text
		/// follows that value's culture-dependent string form.
		/// </summary>
		private string _MONTO_FOB;
		private string _PESO_BRUTO_BULTOS;
		/// <summary>
		/// Initialised to the moment of construction. A row with a NULL FECHA_OFICIALIZACION
		/// therefore shows the load time instead of an empty date.
		/// </summary>
		private DateTime _FECHA_OFICIALIZACION = DateTime.Now;
		private string _ESTADO_DESPACHO;
		private string _RESPONSABLE;
		private string _NOTAS;
		private string _Identificador_Externo;
		#endregion

		#region Properties
		public string DESPACHO
		{
			get { return _DESPACHO; }
			set { _DESPACHO = value; }
		}

		public string DESTINACION
		{
			get { return _DESTINACION; }
			set { _DESTINACION = value; }
		}

		public string IDENTIFICADOR_PROPIO
		{
			get { return _IDENTIFICADOR_PROPIO; }
			set { _IDENTIFICADOR_PROPIO = value; }
		}

		public string COMPRADOR_VENDEDOR
		{
			get { return _COMPRADOR_VENDEDOR; }
			set { _COMPRADOR_VENDEDOR = value; }
		}

		public string CUIT_IMPO_EXPO
		{
			get { return _CUIT_IMPO_EXPO; }
			set { _CUIT_IMPO_EXPO = value; }
		}

		public string DIVISA_FOB
		{
			get { return _DIVISA_FOB; }
			set { _DIVISA_FOB = value; }
		}

		public string MONTO_FOB
		{
			get { return _MONTO_FOB; }
			set { _MONTO_FOB = value; }
		}

		public string PESO_BRUTO_BULTOS
		{
			get { return _PESO_BRUTO_BULTOS; }
			set { _PESO_BRUTO_BULTOS = value; }
		}

		public DateTime FECHA_OFICIALIZACION
		{
			get { return _FECHA_OFICIALIZACION; }
			set { _FECHA_OFICIALIZACION = value; }
		}

		public string ESTADO_DESPACHO
		{
			get { return _ESTADO_DESPACHO; }
			set { _ESTADO_DESPACHO = value; }
		}

		public string RESPONSABLE
		{
			get { return _RESPONSABLE; }
			set { _RESPONSABLE = value; }
		}

		public string NOTAS
		{
			get { return _NOTAS; }
			set { _NOTAS = value; }
		}

		public string Identificador_Externo
		{
			get { return _Identificador_Externo; }
			set { _Identificador_Externo = value; }
		}
		#endregion
	}
}
