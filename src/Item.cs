using UnityEngine;

public class Item : MonoBehaviour
{
    public enum ItemType
    {
        Bar,
        Fever,
        Shoot,
        Snake
    }

    public ItemType itemType;
    public float fallSpeed = 4f;

    bool collected;

    void Awake()
    {
        itemType = (ItemType)Random.Range(0, 4);
    }

    void Update()
    {
        Bar bar = GameController.Instance.bar;
        float lastY = transform.position.y;
        transform.position += Vector3.down * fallSpeed * Time.deltaTime;

        float barY = bar.transform.position.y;
        if (lastY > barY && transform.position.y <= barY && Mathf.Abs(transform.position.x - bar.transform.position.x) <= bar.HalfWidth)
            Collect();

        Camera cam = GameController.Instance.gameCamera.CameraComponent;
        if (transform.position.y < cam.transform.position.y - cam.orthographicSize - 1f)
            Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<Bar>() != null)
            Collect();
    }

    void Collect()
    {
        if (collected)
            return;
        collected = true;
        Messenger.Broadcast<Item>("OnItemCollected", this);
    }
}
