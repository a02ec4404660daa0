/*
 * On each validation, asks the user in a message box whether to write a numbered value into a
 * field. On force-validation, it offers to set the value "2" instead. The numbered value joins a
 * prefix from the settings string to a counter shared by all instances. Both methods return
 * Handled when the user agrees; otherwise they let the built-in procedure continue or abort.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DocumentReview.Interfaces;
using Skilja.Romeo.Validation.Interfaces;
using STG.RT.API.Document;

namespace DocumentReview.Plugins.Sample
{
	public class DocValidator : IDocumentValidator
	{
		public DocValidator(STGDocument document, DocumentValidationSetting settings)
		{
			_document = document;
			_settings = settings;
		}

		private readonly STGDocument _document;
		private readonly DocumentValidationSetting _settings;

		public ValidateResult Validate(IReviewable reviewable, IList<IReviewable> allReviewables,
			ValidationAction action)
		{
			// If any reviewable named "User" exists, that one is changed, whichever field is being
			// validated.
			var changingField =
				allReviewables.FirstOrDefault(x => x.Name == "User") ?? reviewable;

			var valuePrefix = "other value ";
			if (!string.IsNullOrEmpty(_settings.Settings))
			{
				valuePrefix = _settings.Settings;
			}

			// The counter advances on every call, even when the user declines. With no settings,
			// the first call yields "other value 1" and the next "other value 2".
			var newValue = $"{valuePrefix}{_counter++}";

			var message = "";
			if (changingField.Name == "User")
			{
				message = $"field '{changingField.Name}' will get the value '{newValue}'. The field User is changed b/c that field exists. On other documents the changed field would be the current field.";
			}
			else
			{
				message = $"field '{changingField.Name}' will get the value '{newValue}'.";
			}

			if (MessageBox.Show(message,
				    "Set field",
				    MessageBoxButton.YesNo) == MessageBoxResult.Yes)
			{
				// On Yes, the field gets the new value but is left invalid, unconfirmed and not
				// forced valid, with fixed rule and message texts.
				changingField.SetValue(newValue);
				changingField.ClearErrors();
				changingField.FailedRuleID = "rule that failed";
				changingField.ShortMessage = "short error";
				changingField.LongMessage = "Long error message";
				changingField.IsValid = false;
				changingField.IsForcedValid = false;
				changingField.IsConfirmed = false;

				DocReviewValidationProcedure();

				changingField.IsModified = false;
				return ValidateResult.Handled;
			}

			return ValidateResult.Continue;
		}

		public void PostValidate(IReviewable reviewable, IList<IReviewable> allReviewables,
			ValidationAction action)
		{
		}

		/// <summary>
		/// Static, so the sequence continues across documents and validator instances in the
		/// process.
		/// </summary>
		private static int _counter = 1;

		private void DocReviewValidationProcedure()
		{
		}

		public ForceValidResult ForceValid(IReviewable reviewable, IList<IReviewable> allReviewables)
		{
			var msg = $"Force validating {reviewable.Name}. We have {allReviewables.Count} reviewables. If you press yes, we'll set the value to '2'. If you press no, the value will be unchanged and the DR internal ForceValid procedure will continue. If you press cancel, the field will not be modified and the DR internal force valid procedure will not run.";
			var caption = "POC messagebox";
			var result = MessageBox.Show(msg, caption, MessageBoxButton.YesNoCancel);

			// Yes sets "2" and marks the field confirmed, valid and forced valid. No hands over to
			// the built-in procedure, and Cancel or closing the box gives Aborted.
			if (result == MessageBoxResult.Yes)
			{
				reviewable.SetValue("2");
				reviewable.ClearErrors();
				reviewable.IsConfirmed = true;
				reviewable.IsValid = true;
				reviewable.IsForcedValid = true;
				reviewable.IsModified = false;
				return ForceValidResult.Handled;
			}

			if (result == MessageBoxResult.No)
			{
				return ForceValidResult.Continue;
			}

			return ForceValidResult.Aborted;
		}

		public ValidateAllResult ValidateAll(IList<IReviewable> allReviewables,
			Dictionary<IValidatable, List<string>> failedRulesPerValidatable, bool finalValidation)
		{
			// Handled is returned without examining any field.
			return ValidateAllResult.Handled;
		}

		public void OnDocumentLoaded(IList<IReviewable> allReviewables)
		{
		}
	}
}
