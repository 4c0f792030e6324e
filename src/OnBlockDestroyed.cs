/*
 * Reacts to a destroyed block by adding one to both the score and the broken-block count, playing
 * the brick sound, dropping an item at the block's position when it was an OctaBlock, and removing
 * the block from the block holder's list.
 */
using System.Collections.Generic;
using UnityEngine;

public class OnBlockDestroyed : MonoBehaviour
{
    void Awake()
    {
        Messenger.AddListener<Block>("OnBlockDestroyed", Execute);
    }

    void Execute(Block block)
    {
        GameController.Instance.Score++;
        GameController.Instance.BreakedBlock++;

        GameController.Instance.soundManager.PlaySound("Brick");

        if (block.blockType == Block.BlockType.OctaBlock)
        {
            Item item = GameObject.Instantiate(GameController.Instance.itemPrefab).GetComponent<Item>();
            item.transform.position = block.transform.position;
        }

        GameController.Instance.blockHolder.blocks.Remove(block); 
    }
}
