// A stand-in for the document review application's API, written from the plug-in's calls.
using System.Collections.Generic;
using Skilja.Romeo.Validation.Interfaces;
using STG.RT.API.Document;

namespace DocumentReview.Interfaces
{
	public interface IDocumentValidator
	{
		ValidateResult Validate(IReviewable reviewable, IList<IReviewable> allReviewables, ValidationAction action);
		void PostValidate(IReviewable reviewable, IList<IReviewable> allReviewables, ValidationAction action);
		ForceValidResult ForceValid(IReviewable reviewable, IList<IReviewable> allReviewables);
		ValidateAllResult ValidateAll(IList<IReviewable> allReviewables,
			Dictionary<IValidatable, List<string>> failedRulesPerValidatable, bool finalValidation);
		void OnDocumentLoaded(IList<IReviewable> allReviewables);
	}

	public interface IDocumentValidatorFactory
	{
		string Name { get; }
		IDocumentValidator CreateDocumentValidator(STGDocument document, DocumentValidationSetting settings);
	}

	public interface IShortcutAction
	{
		void Execute(IReviewable reviewable, IList<IReviewable> allReviewables);
	}

	public interface IShortcutActionFactory
	{
		string Name { get; }
		IShortcutAction CreateShortcutAction(STGDocument document);
	}

	public class DocumentValidationSetting
	{
		public string Settings { get; set; }
	}

	public enum ValidateResult { Continue, Handled }

	public enum ForceValidResult { Continue, Handled, Aborted }

	public enum ValidateAllResult { Continue, Handled }
}
