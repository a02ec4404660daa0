/*
 * Gives every document a StgDocumentNavigationSample. Its constructor parses the settings, so
 * malformed settings fail when the validator is created.
 */
using DocumentReview.Interfaces;
using STG.RT.API.Document;

namespace DocumentReview.Plugins.Sample
{
    public class StgDocumentNavigationSampleFactory : IDocumentValidatorFactory
    {
        public IDocumentValidator CreateDocumentValidator(STGDocument document, DocumentValidationSetting settings) => new StgDocumentNavigationSample(document, settings);

        public string Name => "StgNavigationSample";
    }
}
