/*
 * After sign-in, submits the saved best score, truncated to int, through
 * socialManager.ReportScore, and swaps the info panel's sign-in button for sign-out.
 */
using UnityEngine;

public class OnLogin : MonoBehaviour
{
    void Awake()
    {
        Messenger.AddListener("OnLogin", Execute);
    }

    void Execute()
    {
        GameController.Instance.socialManager.ReportScore((int)GameController.Instance.Data.bestScore);

        GameController.Instance.ui.infoUI.signinButton.gameObject.SetActive(false);
        GameController.Instance.ui.infoUI.signoutButton.gameObject.SetActive(true);
    }
}
