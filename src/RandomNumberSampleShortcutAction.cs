/*
 * Shows a random number from 1 to 999 in a message box and writes it into the current field only
 * if the user answers Yes. The factory creates a new action, with its own Random, for each
 * document.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using DocumentReview.Interfaces;
using Skilja.Romeo.Validation.Interfaces;
using STG.RT.API.Document;

namespace DocumentReview.Plugins.Sample
{
	public class RandomNumberSampleShortcutAction : IShortcutAction
	{
		private readonly Random _random = new Random();

		public void Execute(IReviewable reviewable, IList<IReviewable> allReviewables)
		{
			var randomNumber = _random.Next(1, 1000).ToString();
            var result = MessageBox.Show(randomNumber + "?", string.Empty, MessageBoxButton.YesNoCancel);
			
			// No, Cancel or closing the box leaves the field unchanged.
			if(result != MessageBoxResult.Yes)
				return;
			
			reviewable.SetValue(randomNumber);
		}
	}

	public class RandomNumberSampleShortcutActionFactory : IShortcutActionFactory
	{
		public string Name => "RandomNumberSampleShotcut";
		public IShortcutAction CreateShortcutAction(STGDocument document)
		{
			return new RandomNumberSampleShortcutAction();
		}
	}
}
