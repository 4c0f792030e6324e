/*
 * Toolbar for the stage editor. It wires the prev, next and save buttons to the block holder,
 * shows the current stage index every frame and quits on Escape.
 */
using UnityEngine;

namespace stageeditor
{
    public class StageEditor : MonoBehaviour
    {
        public StageBlockHolder stageBlockHolder;
        public TMPro.TextMeshProUGUI currentStageText;
        public UIButton prevStageButton;
        public UIButton nextStageButton;
        public UIButton saveButton;

        void Start()
        {
            nextStageButton.OnButtonClicked = () => stageBlockHolder.NextStage();
            prevStageButton.OnButtonClicked = () => stageBlockHolder.PrevStage();
            saveButton.OnButtonClicked = () => stageBlockHolder.SaveData();
        }

        void Update()
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                Application.Quit();
            }

            // 49 is the highest stage index, since stages wrap between 0 and 49.
            currentStageText.text = "STAGE : " + stageBlockHolder.currentStage + "/49";
        }

    }
}
