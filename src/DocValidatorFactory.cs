/*
 * Picks the validator for a document. Settings text containing "steuerfeldsample" (case-sensitive)
 * gets ControlFieldValidator; anything else, including null settings text, gets DocValidator.
 */
using DocumentReview.Interfaces;
using STG.RT.API.Document;

namespace DocumentReview.Plugins.Sample
{
	public class DocValidatorFactory : IDocumentValidatorFactory
	{
		public IDocumentValidator CreateDocumentValidator(STGDocument document, DocumentValidationSetting settings)
		{
			if (settings.Settings != null && settings.Settings.Contains("steuerfeldsample"))
				return new ControlFieldValidator();
			return new DocValidator(document, settings);
		}


		public string Name { get; } = "SampleDocValidator";
	}
}
