using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

namespace ExtractAll.Wizard_
{
	/// <summary>
	/// Keeps an index into Steps and rewrites two labels and two buttons to match the step at that
	/// index; Steps must hold WizardStep items, or the cast in DisplayStep throws.
	/// </summary>
	public class Wizard
	{
		/// <summary>
		/// Starts at -1, so Steps must be filled before the first NextStep call shows index 0.
		/// </summary>
		public int ActiveStep;
		public ArrayList Steps=new ArrayList();

		//The title label of the sub-panel
		private Label titleLabel;
		//The text label of the sub-panel
		private Label textLabel;
		//The back button
		private Button backButton;
		//The next button
		private Button nextButton;

		/// <summary>
		/// The ampersand marks the following letter as the button's keyboard access key.
		/// </summary>
		private const string NextText="&Next >";
		private const string BackText="< &Back";
		private const string StartText="&Start";
		private const string CancelText="&Cancel";
		private const string FinishText="&Finish";

		public Wizard(Label title,Label description,Button back,Button next)
		{
			//Set the step to -1
			//The step gets incremented when the first call to NextStep is present
			ActiveStep=-1;

			//Assign variables
			titleLabel=title;
			textLabel=description;
			backButton=back;
			nextButton=next;
		}
		/// <summary>
		/// No bounds check: calling past the last step makes Steps[ActiveStep] throw, yet Finish
		/// leaves next enabled.
		/// </summary>
		public void NextStep()
		{
			//Move to next step
			ActiveStep++;
			DisplayStep();
		}
		/// <summary>
		/// From index 0 this yields -1 and the lookup throws; First steps disable back for this
		/// reason.
		/// </summary>
		public void PreviousStep()
		{
			//Move to last step
			ActiveStep--;
			DisplayStep();
		}

		private void DisplayStep()
		{
			//Get the active step
			WizardStep step=(WizardStep)Steps[ActiveStep];
			
			//Update title and desription labels
			titleLabel.Text=step.Title;
			textLabel.Text=step.Description;
			
			//Update buttons according to the active step
			switch(step.Type)
			{
					//If this step is the first step, disable the back button since
					//there are no other steps to revert to
				case WizardStepTypes.First:
					backButton.Text=Wizard.BackText;
					backButton.Enabled=false;
					nextButton.Text=Wizard.NextText;
					nextButton.Enabled=true;
					break;

					//If this is a standard step
					//Allow them to revert back and continue on to the next step
				case WizardStepTypes.Standard:
					backButton.Text=Wizard.BackText;
					backButton.Enabled=true;
					nextButton.Text=Wizard.NextText;
					nextButton.Enabled=true;
					break;

					//If this is the start step
				case WizardStepTypes.Start:
					backButton.Text=Wizard.BackText;
					backButton.Enabled=true;
					nextButton.Text=Wizard.StartText;
					nextButton.Enabled=true;
					break;

					//When the finish step is reached, disable back and show finish
				case WizardStepTypes.Finish:
					backButton.Text=Wizard.BackText;
					backButton.Enabled=false;
					nextButton.Text=Wizard.FinishText;
					nextButton.Enabled=true;
					break;

					//When the no actions step is reached, disable back and next
				case WizardStepTypes.NoAction:
					// NoAction disables both buttons, so leaving that step must be driven by code.
					backButton.Text=Wizard.BackText;
					backButton.Enabled=false;
					nextButton.Text=Wizard.NextText;
					nextButton.Enabled=false;
					break;
			}
		}
	}
}
