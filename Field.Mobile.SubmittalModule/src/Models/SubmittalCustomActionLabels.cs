/*
 * Builds the display labels for nine submittal workflow actions. For each action it uses a
 * caller-supplied custom string when one exists, and otherwise the built-in localized text. The
 * constructor resolves every label once through GetActionDisplayString and stores the results, so
 * later edits to the resources list do not change the properties. The change-notification
 * attribute lets bound views refresh when a label is reassigned.
 */
using PropertyChanged;
using System.Collections.Generic;
using System.Linq;
using Field.Strings;

namespace Field.Mobile.SubmittalModule.Models
{
	[AddINotifyPropertyChangedInterface]
	public class SubmittalCustomActionLabels
	{
		public string Issue { get; set; }
		public string Submit { get; set; }
		public string SendForReview { get; set; }
		public string RejectAndCreateRevision { get; set; }
		public string Approve { get; set; }
		public string Reject { get; set; }
		public string CreateARevision { get; set; }
		public string CloseAndNotify { get; set; }
		public string Release { get; set; }

		/// <summary>
		/// A null resources list is accepted, and every label then falls back to its localized
		/// default.
		/// </summary>
		public SubmittalCustomActionLabels(List<Field.Models.CustomResourceString> resources)
		{
			Issue = GetActionDisplayString(Field.Models.SubmittalAction.Issue, resources);
			Submit = GetActionDisplayString(Field.Models.SubmittalAction.Submit, resources);
			SendForReview = GetActionDisplayString(Field.Models.SubmittalAction.SendForReview, resources);
			RejectAndCreateRevision = GetActionDisplayString(Field.Models.SubmittalAction.RejectAndCreateRevision, resources);
			Approve = GetActionDisplayString(Field.Models.SubmittalAction.Approve, resources);
			Reject = GetActionDisplayString(Field.Models.SubmittalAction.Reject, resources);
			CreateARevision = GetActionDisplayString(Field.Models.SubmittalAction.CreateARevision, resources);
			CloseAndNotify = GetActionDisplayString(Field.Models.SubmittalAction.CloseAndNotify, resources);
			Release = GetActionDisplayString(Field.Models.SubmittalAction.Release, resources);
		}

		public string GetActionDisplayString(Field.Models.SubmittalAction field, List<Field.Models.CustomResourceString> resources)
		{
			// The lookup matches the enum member name exactly and case-sensitively. For example,
			// SubmittalAction.Issue matches PropertyName "Issue". With duplicate names, the first
			// entry in list order wins.
			var resource = resources?.FirstOrDefault(x => x.PropertyName == field.ToString());
			if (resource != null)
				return resource.CustomValue;
			switch (field)
			{
				case Field.Models.SubmittalAction.Issue:
					return SubmittalLocalization.Issue;
				case Field.Models.SubmittalAction.Submit:
					return SubmittalLocalization.Submit;
				case Field.Models.SubmittalAction.SendForReview:
					return SubmittalLocalization.SendForReview;
				case Field.Models.SubmittalAction.RejectAndCreateRevision:
					// The custom lookup above uses only the enum name RejectAndCreateRevision, not
					// the RejectAndRevise resource name.
					return SubmittalLocalization.RejectAndRevise;
				case Field.Models.SubmittalAction.Approve:
					return SubmittalLocalization.Approve;
				case Field.Models.SubmittalAction.Reject:
					return SubmittalLocalization.Reject;
				case Field.Models.SubmittalAction.CreateARevision:
					return SubmittalLocalization.CreateRevision;
				case Field.Models.SubmittalAction.CloseAndNotify:
					return SubmittalLocalization.CloseAndNotify;
				case Field.Models.SubmittalAction.Release:
					return SubmittalLocalization.Release;
				// An action value with no case here, such as an out-of-range cast, yields an empty
				// label instead of throwing.
				default:
					return string.Empty;
			}
		}
	}
}
