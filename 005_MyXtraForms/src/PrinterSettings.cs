namespace MyXtraForms
{
	/// <summary>
	/// Printer settings with the n-up and page-range choices that frmPrintDialog adds.
	/// </summary>
	public class PrinterSettings : System.Drawing.Printing.PrinterSettings
	{
		public ePagesPerSheet PagesPerSheet { get; set; } = ePagesPerSheet.One;

		/// <summary>
		/// As typed, for example "1,3,5-12".
		/// </summary>
		public string PageRanges { get; set; }
	}
}
