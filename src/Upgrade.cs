using UnityEngine;

public class Upgrade : MonoBehaviour
{
    public TextMesh levelText;

    int level;

    public int Level
    {
        get { return level; }
        set
        {
            level = value;
            levelText.text = "x" + value;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        Snake snake = other.GetComponent<Snake>();
        if (snake != null)
            Messenger.Broadcast<Upgrade, Snake>("OnUpgradeHitBySnake", this, snake);
    }
}
