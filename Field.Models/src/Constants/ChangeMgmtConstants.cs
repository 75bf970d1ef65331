namespace Field.Models.Constants
{
	/// <summary>
	/// Codes that change-order add-ons and cost types carry from the ERP. Callers compare them with
	/// the code part of a display string ("FX - Fixed amount" gives "FX"), ignoring case.
	/// </summary>
	public static class ChangeMgmtConstants
	{
		public static class CalculationMethod
		{
			public const string Fixed = "FX";
			public const string Percentage = "PC";
		}

		public static class BasisType
		{
			public const string Cost = "C";
			public const string CostPlusMarkup = "CM";
			public const string BasisCostTypeOnly = "CT";
		}

		/// <summary>
		/// The cost types whose costs go on a purchase order (PO) or a subcontract (SL).
		/// </summary>
		public static class POSLCostTypes
		{
			public const string Material = "Material";
			public const string Subcontract = "Subcontract";
		}
	}
}
