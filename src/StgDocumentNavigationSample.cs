/*
 * After the user confirms in a message box, copies the value of a trigger field into a named index
 * field of every direct child document of a given type. The field names and document type come
 * from the settings string. The constructor parses it once into three fields, which Validate then
 * reads.
 */
using DocumentReview.Interfaces;
using STG.RT.API.Document;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Skilja.Romeo.Validation.Interfaces;

namespace DocumentReview.Plugins.Sample
{
    public class StgDocumentNavigationSample : IDocumentValidator
    {
        private readonly STGDocument _document;
        private string _triggerField;
        private string _tgtDocType;
        private string _tgtField;


        public StgDocumentNavigationSample(STGDocument document, DocumentValidationSetting settings)
        {
            _document = document;
            ParseSettings(settings);
        }

        private void ParseSettings(DocumentValidationSetting settings)
        {
            // Expects text like TriggerField='Total'|TgtDocumentType='Invoice'|TgtField='Amount'.
            // Keys are not trimmed, quotes are stripped from values, and anything after a second
            // '=' in a pair is dropped. A pair without '=' or a repeated key throws here.
            var keyValuePairs = settings.Settings
                .Split('|')
                .ToDictionary(p => p.Split('=')[0],
                              p => p.Split('=')[1].Trim('\''));

            // A missing key leaves its field null, so without TriggerField no named field triggers
            // the copy.
            keyValuePairs.TryGetValue("TriggerField", out _triggerField);
            keyValuePairs.TryGetValue("TgtDocumentType", out _tgtDocType);
            keyValuePairs.TryGetValue("TgtField", out _tgtField);
        }

        public ValidateResult Validate(IReviewable reviewable, IList<IReviewable> allReviewables, ValidationAction action)
        {
            if (reviewable.GetValue() != null && reviewable.Name == _triggerField)
            {
                var result = MessageBox.Show($"Do you want to change field \"{_tgtField}\" on all children of document type \"{_tgtDocType}\"", "STGDocumentNavigation", MessageBoxButton.YesNo);

                if (result != MessageBoxResult.Yes) return ValidateResult.Continue;

                // Only direct children are visited, and a child of the right type that lacks the
                // target field is skipped.
                foreach (var childDocument in _document.ChildDocuments)
                {

                    if (childDocument.DocumentType != _tgtDocType) continue;

                    var field = childDocument.IndexFields.FirstOrDefault(f => f.FieldName == _tgtField);
                    field?.FieldValue.SetText(reviewable.GetValue());
                }
            }

            // Continue is returned in every case, so the rest of validation still runs after the
            // copy.
            return ValidateResult.Continue;
        }

        public void PostValidate(IReviewable reviewable, IList<IReviewable> allReviewables, ValidationAction action)
        {
        }

        public ForceValidResult ForceValid(IReviewable reviewable, IList<IReviewable> allReviewables)
            => ForceValidResult.Continue;

        public ValidateAllResult ValidateAll(IList<IReviewable> allReviewables,
            Dictionary<IValidatable, List<string>> failedRulesPerValidatable, bool finalValidation)
            => ValidateAllResult.Continue;

        public void OnDocumentLoaded(IList<IReviewable> allReviewables)
        {
        }
    }
}
