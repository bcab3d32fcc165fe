// The maker's framework (RProject): the tutorial's steps, shown by TutorialViewController.
namespace RProject
{
	public class TutorialManager : SingletonMono<TutorialManager>
	{
		public int stepTuto;
		/// <summary>The steps the tutorial has (TutorialViewController shows 0, 1 and 2).</summary>
		public int maxStep = 3;
		public event System.Action StepChange;

		/// <summary>
		/// Moves to the next step and tells the listeners; once the last step has passed the tutorial is
		/// done. Does nothing after that.
		/// </summary>
		public void NextStep()
		{
			if (GameManager.instance.userData.isTutorialDone)
				return;
			stepTuto++;
			if (stepTuto >= maxStep)
				GameManager.instance.userData.isTutorialDone = true;
			RaiseStepChange();
		}

		/// <summary>Back to the first step; the listeners hear of it only while the tutorial is not done.</summary>
		public void ResetStepTutorial()
		{
			stepTuto = 0;
			if (!GameManager.instance.userData.isTutorialDone)
				RaiseStepChange();
		}

		private void RaiseStepChange()
		{
			if (StepChange != null)
				StepChange();
		}
	}
}
