/*
 * Two-step inventory tutorial, each step run a frame after its UI event: opening the garage car
 * view highlights the inventory button, then opening the inventory shows a monologue whose
 * callback marks the tutorial shown and starts the VIP tutorial.
 */
namespace Tutors
{
	using ReactivePanels;
	using UnityEngine.Assertions;
	using UnityEngine.UI;
	using global::Utils.Timers;
	using static global::Utils.Timers.CoroutineUtilities;

	public class InventoryTutorFSM : BasicTutorsFSM
	{
		private enum InventoryStep
		{
			None,
			InventoryButton,
			InsideTheInventory
		}

		private ContextOwner m_owner;
		private InventoryStep m_step = InventoryStep.None;

		public override void ProcessGarageCarViewOpened(ContextOwner owner)
		{
			m_owner = owner;
			TimeController.RunCoroutine(CallOnNextFrame(ShowButtonStep));
		}

		/// <summary>
		/// The owner passed here is ignored; the step uses the one saved by
		/// ProcessGarageCarViewOpened.
		/// </summary>
		public override void ProcessInventoryOpened(ContextOwner owner)
		{
			TimeController.RunCoroutine(CallOnNextFrame(ShowEnterStep));
		}

		private void ShowButtonStep()
		{
			if (IsShown(TutorialKeys.Inventory))
			{
				return;
			}
			if (m_step == InventoryStep.None)
			{
				m_step = InventoryStep.InventoryButton;
				UIHighlightHelper.HighlightInventory(m_owner);
			}
		}

		private void ShowEnterStep()
		{
			if (IsShown(TutorialKeys.Inventory))
			{
				return;
			}
			// Acts only after the button step, so opening the inventory first does nothing.
			if (m_step == InventoryStep.InventoryButton)
			{
				m_step = InventoryStep.InsideTheInventory;
				PushMonologue(m_owner, MonologueId("inventory_enter"),
					() =>
					{
						SetShown(TutorialKeys.Inventory);
						StartFSM<VIPTutorFSM>();
					});
			}
		}
	}
}
