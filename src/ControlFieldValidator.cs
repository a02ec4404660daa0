/*
 * Validates a control field named "Steuerfeld". Its value decides which of two groups of three
 * fields is flagged invalid, and every other field is passed on untouched. Validate handles only
 * the control field. SetValid and SetInvalid find their targets by building the names Feld_a1 to
 * Feld_a3 or Feld_b1 to Feld_b3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentReview.Interfaces;
using Skilja.Romeo.Validation.Interfaces;

namespace DocumentReview.Plugins.Sample
{
	public class ControlFieldValidator: IDocumentValidator
	{
		public ValidateResult Validate(IReviewable reviewable, IList<IReviewable> allReviewables,
			ValidationAction action)
		{
			// The name test ignores case, but the value tests below are exact, so a value of "a"
			// falls to the else branch.
			if (reviewable.Name.Equals("Steuerfeld", StringComparison.InvariantCultureIgnoreCase))
			{
				// Value "A" clears Feld_b1 to Feld_b3 and flags Feld_a1 to Feld_a3; "B" does the
				// reverse.
				if (reviewable.GetValue() != null && reviewable.GetValue().Equals("A"))
				{
					SetValid("Feld_b", allReviewables);
					SetInvalid("Feld_a", allReviewables, "Kontrollfeld wurde auf A gesetzt");
					reviewable.ClearErrors();
				}
				else if (reviewable.GetValue() != null && reviewable.GetValue().Equals("B"))
				{
					SetValid("Feld_a", allReviewables);
					SetInvalid("Feld_b", allReviewables, "Kontrollfeld wurde auf B gesetzt");
					reviewable.ClearErrors();
				}
				else
				{
					// Null or any value other than exactly "A" or "B" marks only the control field
					// invalid and leaves both groups as they were.
					reviewable.IsValid = false;
					reviewable.ShortMessage = "Nur A oder B als Wert erlaubt";
					reviewable.LongMessage = "Nur A oder B als Wert erlaubt";
				}
				reviewable.IsModified = false;
				return ValidateResult.Handled;
			}
			return ValidateResult.Continue;
		}

		public void PostValidate(IReviewable reviewable, IList<IReviewable> allReviewables,
			ValidationAction action)
		{
		}


		/// <summary>
		/// Targets are matched by exact, case-sensitive name, and fields that are absent are simply
		/// skipped.
		/// </summary>
		private void SetValid(string name, IList<IReviewable> allReviewables)
		{
			var names = new HashSet<string>(new[] { $"{name}1", $"{name}2", $"{name}3" });
			foreach (var validatable in allReviewables.Where(x => names.Contains(x.Name)))
			{
				validatable.ClearErrors();
				validatable.IsValid = true;
				validatable.IsModified = false;
			}
		}

		/// <summary>
		/// Unlike SetValid, this does not clear errors first; the reason overwrites both message
		/// properties.
		/// </summary>
		private void SetInvalid(string name, IList<IReviewable> allReviewables, string reason)
		{
			var names = new HashSet<string>(new[] { $"{name}1", $"{name}2", $"{name}3" });
			foreach (var validatable in allReviewables.Where(x => names.Contains(x.Name)))
			{
				validatable.IsValid =false;
				validatable.ShortMessage = reason;
				validatable.LongMessage = reason;
				validatable.IsModified = false;
			}
		}

		public ForceValidResult ForceValid(IReviewable reviewable, IList<IReviewable> allReviewables)
		{
			return ForceValidResult.Continue;
		}

		public ValidateAllResult ValidateAll(IList<IReviewable> allReviewables,
			Dictionary<IValidatable, List<string>> failedRulesPerValidatable, bool finalValidation)
		{
			return ValidateAllResult.Continue;
		}

		public void OnDocumentLoaded(IList<IReviewable> allReviewables)
		{
		}
	}
}
