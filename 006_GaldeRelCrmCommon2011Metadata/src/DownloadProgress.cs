/*
 * Carries one download progress report: a status, current and total counts, a title and a
 * description.
 */
namespace GaldeRel.Crm.Common2011.Metadata {
	public class DownloadProgress {
		public eProgressStatus Status { get; set; }

		public int Current { get; set; }

		public int Total { get; set; }

		public string Title { get; set; }

		public string Description { get; set; }
	}
}
