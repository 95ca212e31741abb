/*
 * Defines wizard steps: each holds a title, a description and one of five step types numbered from
 * 1.
 */
using System;
using System.Windows.Forms;

namespace ExtractAll
{
	namespace Wizard_
	{
		public enum WizardStepTypes { First = 1, Standard = 2, Start = 3, Finish = 4, NoAction = 5 }

		/// <summary>
		/// Describes a wizard step.
		/// </summary>
		public struct WizardStep
		{
			public string Title;
			public string Description;
			public WizardStepTypes Type;
		}
	}
}
