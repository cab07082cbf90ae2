/*
 * Shows or hides a three-part pause menu and a quest progress line. Pause and NotPause switch the
 * first three entries of each array together, so each array needs at least three elements. Quest
 * only reveals the text, and Update fills it from QuestGenerator's static counters while it is
 * visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour {
	public Button[] Buttons;
	public Image[] Images;
	public Text[] Texts;
	public Text QuestText;

	void Start ()
	{
		NotPause ();
		QuestText.enabled = false;
	}

	void Update ()
	{
		// The text is rewritten every frame, so the count follows kills as they happen. A boss
		// mission always reads 0/1.
		if (QuestText.enabled) {
			if (QuestGenerator.missiontype == 1)
				QuestText.text = "Defeated Monsters " + QuestGenerator.defeatednumber + "/" + QuestGenerator.defeatnumber;
			if (QuestGenerator.missiontype == 2)
				QuestText.text = "Defeated Boss 0/1";
		}
	}

	public void Pause ()
	{
		Buttons [0].enabled = true;
		Buttons [1].enabled = true;
		Buttons [2].enabled = true;
		Images [0].enabled = true;
		Images [1].enabled = true;
		Images [2].enabled = true;
		Texts [0].enabled = true;
		Texts [1].enabled = true;
		Texts [2].enabled = true;
	}

	public void NotPause ()
	{
		Buttons [0].enabled = false;
		Buttons [1].enabled = false;
		Buttons [2].enabled = false;
		Images [0].enabled = false;
		Images [1].enabled = false;
		Images [2].enabled = false;
		Texts [0].enabled = false;
		Texts [1].enabled = false;
		Texts [2].enabled = false;
		QuestText.enabled = false;
	}

	public void Quest ()
	{
		QuestText.enabled = true;
	}

	public void GoToCity ()
	{
		Application.LoadLevel ("City");
	}
}
