/*
 * Holds one row of liquidation data as eight string properties. Each property is a direct get/set
 * over a private field, with no validation or conversion.
 */
namespace Busqueda_Avanzada
{
	public class Despacho_Liquidaciones
	{
		#region Data Members
		/// <summary>
		/// Fields start as null, so a property reads null until it is set.
		/// </summary>
		private string _NRO_LINEA;
		private string _CODIGO_CONCEPTO;
		private string _LTAXABR;
		private string _TIPO_OBLIGACION;
		/// <summary>
		/// The amount is kept as text, so any arithmetic needs the caller to parse it first.
		/// </summary>
		private string _MONTO_CONCEPTO;
		private string _IDN_DESPACHO;
		private string _MOTIVO_GARANTIA;
		/// <summary>
		/// Stored as a string, unlike the DateTime date in INFO_DESPACHOS, so no date parsing
		/// happens here.
		/// </summary>
		private string _FECHA_VENCIMIENTO_MOTIVO;
		#endregion

		#region Properties
		public string NRO_LINEA
		{
			get { return _NRO_LINEA; }
			set { _NRO_LINEA = value; }
		}

		public string CODIGO_CONCEPTO
		{
			get { return _CODIGO_CONCEPTO; }
			set { _CODIGO_CONCEPTO = value; }
		}

		public string LTAXABR
		{
			get { return _LTAXABR; }
			set { _LTAXABR = value; }
		}

		public string TIPO_OBLIGACION
		{
			get { return _TIPO_OBLIGACION; }
			set { _TIPO_OBLIGACION = value; }
		}

		public string MONTO_CONCEPTO
		{
			get { return _MONTO_CONCEPTO; }
			set { _MONTO_CONCEPTO = value; }
		}

		public string IDN_DESPACHO
		{
			get { return _IDN_DESPACHO; }
			set { _IDN_DESPACHO = value; }
		}

		public string MOTIVO_GARANTIA
		{
			get { return _MOTIVO_GARANTIA; }
			set { _MOTIVO_GARANTIA = value; }
		}

		public string FECHA_VENCIMIENTO_MOTIVO
		{
			get { return _FECHA_VENCIMIENTO_MOTIVO; }
			set { _FECHA_VENCIMIENTO_MOTIVO = value; }
		}
		#endregion
	}
}
