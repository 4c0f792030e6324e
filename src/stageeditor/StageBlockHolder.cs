/*
 * Stage editor grid of 7 columns by 8 rows for 50 stages. On start it loads every stage from a
 * text file and shows stage 0. The mouse places, renumbers and removes blocks in the current
 * stage, prev and next wrap between stages 0 and 49, and saving writes all 50 stages back. Each
 * cell holds a BlockInfo with the block type, its number and the spawned scene object.
 */
using System.Collections.Generic;
using UnityEngine;

namespace stageeditor
{
    [System.Serializable]
    public class BlockInfo
    {
        public BlockType blockType;
        public StageEditorItem item;
        /// <summary>
        /// The number a new cell starts with; placing a block by mouse also resets it to 5.
        /// </summary>
        public int num = 5;
    }

    [System.Serializable]
    public class StageInfo
    {
        /// <summary>
        /// The first index is the column, 0 to 6, and the second is the row, 0 to 7. The
        /// constructor fills every cell, so none is null.
        /// </summary>
        public BlockInfo[,] blocks = new BlockInfo[7, 8];

        public StageInfo()
        {
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    blocks[i, j] = new BlockInfo();
                }
            }
        }
    }

    [System.Serializable]
    public class SaveData
    {
        public List<StageInfo> stageInfos;
    }

    public class StageBlockHolder : MonoBehaviour
    {
        const float SPACING = 1.52f;
        public int currentStage = 0;
        public GameObject cursorObject;
        public GameObject holder;
        public ItemChooser itemChooser;
        public GameObject squarePrefab;
        public GameObject octaPrefab;
        public GameObject coinPrefab;
        public GameObject upgradePrefab;
        /// <summary>
        /// After Setup this refers to the same object as the shown entry of stageInfos, so edits
        /// made in Update go straight into the list that SaveData writes.
        /// </summary>
        public StageInfo currentStageInfo = new StageInfo();
        List<StageInfo> stageInfos = new List<StageInfo>();

        void Awake()
        {
            //일단 50개 스테이지 채워넣음
            for (int i = 0; i < 50; i++)
            {
                // The list holds 50 empty stages before Start loads into it, so stages missing
                // from the file stay empty.
                stageInfos.Add(new StageInfo());
            }

        }

        void Start()
        {
            // Without a save file the editor opens on an empty stage 0.
            if (System.IO.File.Exists("savedata.data") == false)
            {
                Setup(stageInfos[0]);
                return;
            }

            //스테이지 다 읽어옴

            var jsonString = System.IO.File.ReadAllText("savedata.data");
            // The file holds one JSON object per cell, each followed by "/", and ends each stage
            // with "&". Splitting on "&" leaves an empty last piece, which the loop skips.
            var stages = jsonString.Split('&');

            for (int i = 0; i < stages.Length - 1; i++)
            {
                // Cells are read column by column, each column top to bottom, which is the order
                // SaveData writes them in. The 56 pieces therefore map back to their cells, and
                // the empty piece after the last "/" is never read.
                var blocks = stages[i].Split('/');

                int blockIndex = 0;
                for (int j = 0; j < 7; j++)
                {
                    for (int k = 0; k < 8; k++)
                    {
                        BlockInfo blockInfo = JsonUtility.FromJson<BlockInfo>(blocks[blockIndex]);
                        stageInfos[i].blocks[j, k] = blockInfo;

                        blockIndex++;
                    }
                }
            }

            Setup(stageInfos[0]);

        }

        public void PrevStage()
        {
            // Wraps from stage 0 back to 49.
            currentStage--;
            if (currentStage == -1)
                currentStage = 49;

            Setup(stageInfos[currentStage]);
        }

        public void NextStage()
        {
            // Wraps from stage 49 back to 0.
            currentStage++;
            if (currentStage == 50)
                currentStage = 0;
            Setup(stageInfos[currentStage]);
        }

        public void SaveData()
        {
            // Builds one string for all 50 stages, in the format Start reads.
            string writeJson = "";

            foreach (var info in stageInfos)
            {
                for (int j = 0; j < 7; j++)
                {
                    for (int k = 0; k < 8; k++)
                    {
                        writeJson = writeJson + JsonUtility.ToJson(info.blocks[j, k]) + "/";
                    }
                }

                writeJson = writeJson + "&";
            }

            System.IO.File.WriteAllText("savedata.data", writeJson);
        }

        public void Setup(StageInfo stageInfo)
        {
            //기존에 서있던 애들 삭제
            ClearHolder();

            //복사 (start시점에 딱 해준다) (나중에 레벨로드할때도 해준다)
            currentStageInfo = stageInfo;

            //자 이제 이 안에 애들 생성해주면 됨
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    // None cells spawn nothing. Every other cell gets a fresh object placed
                    // SPACING apart, with rows going down, and keeps a reference to it so later
                    // edits can reach it.
                    if (stageInfo.blocks[i, j].blockType == BlockType.None)
                        continue;

                    var item = GetItemByType(stageInfo.blocks[i, j].blockType);
                    item.transform.parent = holder.transform;
                    item.transform.localPosition = new Vector2(SPACING * i, -SPACING * j);
                    item.SetNumber(stageInfo.blocks[i, j].num);
                    stageInfo.blocks[i, j].item = item;
                }
            }
        }

        public void ClearHolder()
        {
            //조심해라 _BlockItem 고놈만 지워라
            StageEditorItem[] items = FindObjectsOfType<StageEditorItem>();

            for (int i = 0; i < items.Length; i++)
            {
                // This destroys every StageEditorItem found in the scene, not only children of
                // holder.
                Destroy(items[i].gameObject);
            }
        }

        void Update()
        {
            // The mouse position becomes fractions of the screen, with y measured from the top.
            // Scaling by 7 and 12.8 maps the inside area onto the grid: x 0.5 gives column 3, y
            // 0.3 gives row 3, and y just under 0.625 gives row 7.
            float x = Input.mousePosition.x / Screen.width;
            float y = 1 - Input.mousePosition.y / Screen.height;
            int column = Mathf.FloorToInt(x * 0.7f * 10);
            int row = Mathf.FloorToInt(y * 0.8f * 16);

            // The indexes are used only after this check, which keeps column within 0 to 6 and row
            // within 0 to 7.
            if (InsideArea == false)
                return;

            SetCursor(column, row);

            if (Input.GetMouseButtonDown(0))
            {
                //생성
                if (currentStageInfo.blocks[column, row].item != null)
                    Destroy(currentStageInfo.blocks[column, row].item.gameObject);

                // Placing replaces any object already in the cell, resets the number to 5 and
                // takes the type from the spawned prefab.
                var item = GetItemByType(itemChooser.currentChooserItem.blockType);
                item.transform.parent = holder.transform;
                item.transform.localPosition = new Vector2(SPACING * column, -SPACING * row);

                currentStageInfo.blocks[column, row].item = item;
                currentStageInfo.blocks[column, row].num = 5;
                currentStageInfo.blocks[column, row].blockType = item.blockType;

                FindObjectOfType<SoundManager>().PlaySound("Click");
            }

            if (Input.GetKeyDown(KeyCode.Plus) || Input.GetKeyDown(KeyCode.KeypadPlus))
            {
                //플러스
                if (currentStageInfo.blocks[column, row].item != null)
                {
                    // The number has no bounds here and is shown at once.
                    currentStageInfo.blocks[column, row].num++;
                    currentStageInfo.blocks[column, row].item.SetNumber(currentStageInfo.blocks[column, row].num);
                }
            }

            if (Input.GetKeyDown(KeyCode.Minus) || Input.GetKeyDown(KeyCode.KeypadMinus))
            {
                //minus
                if (currentStageInfo.blocks[column, row].item != null)
                {
                    currentStageInfo.blocks[column, row].num--;
                    currentStageInfo.blocks[column, row].item.SetNumber(currentStageInfo.blocks[column, row].num);
                }
            }

            if (Input.GetKeyDown(KeyCode.Delete) || Input.GetKeyDown(KeyCode.Backspace) || Input.GetMouseButtonDown(1))
            {
                //delete
                if (currentStageInfo.blocks[column, row].item != null)
                {
                    // Deleting clears the object and type but leaves num as it was.
                    Destroy(currentStageInfo.blocks[column, row].item.gameObject);
                    currentStageInfo.blocks[column, row].item = null;
                    currentStageInfo.blocks[column, row].blockType = BlockType.None;

                    FindObjectOfType<SoundManager>().PlaySound("Click");
                }
            }
        }

        public StageEditorItem GetItemByType(BlockType blockType)
        {
            if (blockType == BlockType.Square)
                return Instantiate(squarePrefab).GetComponent<StageEditorItem>();
            if (blockType == BlockType.Octa)
                return Instantiate(octaPrefab).GetComponent<StageEditorItem>();
            if (blockType == BlockType.Coin)
                return Instantiate(coinPrefab).GetComponent<StageEditorItem>();
            if (blockType == BlockType.Upgrade)
                return Instantiate(upgradePrefab).GetComponent<StageEditorItem>();

            // BlockType.None gives null.
            return null;
        }

        public bool InsideArea
        {
            get
            {
                float x = Input.mousePosition.x / Screen.width;
                float y = 1 - Input.mousePosition.y / Screen.height;

                if (x < 0.01f)
                    return false;
                if (x > 0.99f)
                    return false;
                if (y < 0.01f)
                    return false;
                // Only the upper 62.5% of the screen, inside a 1% margin on the other edges,
                // counts as the grid.
                if (y >= 0.625f)
                    return false;

                return true;
            }
        }

        void SetCursor(int x, int y)
        {
            cursorObject.transform.localPosition = new Vector2(x * SPACING, -SPACING * y);
        }

    }
}
