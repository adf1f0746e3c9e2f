/*
 * Runs an endless side-scrolling level built from text-file blocks, plus its score, coin and
 * tutorial UI. Awake caches every block file's text in a static dictionary. Reset clears the level
 * and loads the first block. While gameStarted is set, Update keeps the block map at least ten
 * columns ahead of the painted columns, and paints one column per frame once the player gets
 * within ten columns of the painted edge. Painted objects come from objectPooler and are parented
 * under _levelContainer. Reset returns them to the pool by deactivating every child.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{

    /// <summary>
    /// Holds a pair of float positions, one named giant and one named normal.
    /// </summary>
    public struct CheckPoint
    {
        public float giant;
        public float normal;

        public CheckPoint(float giant, float normal)
        {
            this.giant = giant;
            this.normal = normal;
        }
    }

    // Singleton instance.
    protected static GameController _instance;

    public Transform _levelContainer;
    public static int currentPosX;
    public static int columnPainted;
    private int oldX;

    public MultipleObjectPooler objectPooler;

    /// <summary>
    /// Block id tiers, picked by ReturnBlock as the map grows. Each id names a text file under
    /// RollingBounder/Blocks. Later tiers overlap, so the 41–57 ids appear in more than one tier.
    /// </summary>
    private List<int[]> listBlock = new List<int[]> {
          new int[]{ 11},
             new int[]{ 21,22,23 },
                new int[]{ 31,32,33,34 },
                    new int[]{ 41,42,43,44,45,46,47 },
            new int[]{ 41,42,43,44,45,46,47,51,52,53,54,55,56,57 },
              new int[]{ 51,52,53,54,55,56,57, },
                new int[]{ 51,52,53,54,55,56,57,61,62,63,64,65,66,67},
    };


    public Text scoreLabel;
    public Text coinLabel;

    public TutorialPanel jumpTutorial;
    public bool gameStarted = false;
    public bool canControl = true;
    public GameObject Player;
    public GameObject UI_PanelTut;

    private List<CheckPoint> listCheckpoint;
    private float nextGiantCheckPoint;
    private float nextNormalCheckPoint;

    float total;

    private bool addedHoldJump;

    // Giving a public static Property to this class to access it from other 
    // classes.
    public static GameController Instance
    {
        // Returns the controller most recently assigned in Awake, or null before any Awake has
        // run.
        get
        {
            return _instance;
        }
    }

    public BaseCharacterController Character { get; set; }

    private void Awake()
    {
        _instance = this;

        // Preloads every tier's block text. Ids shared between tiers, and ids cached by an earlier
        // scene, are skipped because the dictionary is static and survives scene reloads.
        for (int i = 0; i < listBlock.Count; i++)
        {
            var tier = this.listBlock[i];
            for(int j = 0; j< tier.Length; j++)
            {
                if (listBlockResources.ContainsKey(tier[j] + ""))
                    continue;
                blockAsset = Resources.Load<TextAsset>("RollingBounder/Blocks/" + tier[j]);
                blockString = blockAsset.text;
                listBlockResources.Add(tier[j] + "", blockString);
            }
        }
    }

    void Start()
    {
        var currentBall = DataManager.GetCurrentBall();
        // Both sprite keys are the current ball id with a "_1" or "_2" suffix.
        Sprite sprite = ResoucesManager.spriteDict[currentBall + "_1"];
        Sprite sprite2 = ResoucesManager.spriteDict[currentBall + "_2"];
        BaseCharacterController.Instance.SetSprite(sprite, sprite2);
    }

    public void OnQuitTut()
    {
        canControl = true;
        UI_PanelTut.SetActive(false);
    }

    public void Reset(bool showTut = true)
    {
        Debug.Log("game contrller resset");
        // Deactivating the children before the map is rebuilt hands the pooled objects back, so
        // painting starts again from an empty container.
        if (showTut)
            UI_PanelTut.SetActive(true);
        else UI_PanelTut.SetActive(false);
        canControl = false;
        gameStarted = false;
        for (int i = 0; i < _levelContainer.childCount; i++)
        {
            var child = _levelContainer.GetChild(i).gameObject;
            if (child.activeInHierarchy)
                child.SetActive(false);
        }
        currentGiantCheckPoint = 0;
        currentNormalCheckPoint = 0;
        listCheckpoint = new List<CheckPoint>();
        currentPosX = 0;
        columnPainted = 0;
        // InitMap must run after columnPainted is zeroed, because painting indexes map columns
        // from that counter.
        InitMap();
        InitUI();
        UpdateCoin();
        oldX = 0;
        scoreLabel.text = currentPosX.ToString() + " m";
    }
    private void Update()
    {
        if (gameStarted)
        {
            // Keeps at least ten unpainted columns in the map. When short, it appends five random
            // blocks and then one block wrapped in transformer columns.
            if (columnPainted + 10 > Block.map.Count)
            {
                for (int i = 0; i < 5; i++)
                {
                    LoadBlock(ReturnBlock());
                }
                LoadTransformBlock(ReturnBlock());
            }
            currentPosX = Mathf.RoundToInt((BaseCharacterController.distanceTraveled));
            // Paints at most one column per frame. Rows 0 and 1 of each column are skipped, and
            // the objects are placed at x = columnPainted, y = row index.
            if (currentPosX + 10 > columnPainted)
            {
                List<Unit> col = Block.getColumn(columnPainted + 1);
                for (int a = 2; a < col.Count; a++)
                {
                    paint(col[a], columnPainted, a);
                }
                columnPainted += 1;
            }
            if (currentPosX > oldX)
            {
                scoreLabel.text = currentPosX.ToString() + " m";
            }
        }
    }
    /// <summary>
    /// Chooses a tier by the current map length, using strict thresholds. For example, a length of
    /// 75 passes the "&gt; 60" test and returns tier 3 (ids 41–47). A length of exactly 10 falls
    /// through to tier 0.
    /// </summary>
    int[] ReturnBlock()
    {
        int length = Block.map.Count;

        if (length > 200)
        {
            return listBlock[6];
        }
        if (length > 130)
        {
            return listBlock[5];
        }
        if (length > 80)
        {
            return listBlock[4];
        }
        if (length > 60)
        {
            return listBlock[3];
        }
        if (length > 30)
        {
            return listBlock[2];
        }
        if (length > 10)
        {
            return listBlock[1];
        }
        return listBlock[0];

    }
    int currentGiantCheckPoint;
    int currentNormalCheckPoint;
    public void InitMap()
    {
        //Init map ban dau
        Block.Clear();

        // Starts a fresh map with the single tier-0 block.
        LoadBlock(listBlock[0]);
    }

    public void InitUI()
    {
        coinLabel.text = "" + DataManager.GetCoin();
    }

    int x;
    int y;
    string[,] levels;
    TextAsset blockAsset;
    int block;
    string blockString = "";
    string[] line;
    static Dictionary<string, string> listBlockResources = new Dictionary<string, string>();

    /// <summary>
    /// Picks a random id from the given tier, takes its text from the cache (loading and caching it
    /// on a miss), parses it into a [column, row] grid, and appends it to the map. Returns the
    /// block's width in columns.
    /// </summary>
    int LoadBlock(int[] listBlock)
    {
        block = Random.Range(0, listBlock.Length);
        if (!listBlockResources.ContainsKey(listBlock[block] + ""))
        {
            blockAsset = Resources.Load<TextAsset>("RollingBounder/Blocks/" + listBlock[block]);
            blockString = blockAsset.text;
            listBlockResources.Add(listBlock[block] + "", blockString);
        }
        else
        {
            blockString = listBlockResources[listBlock[block] + ""];
        }
        // Only once per controller instance, and only while DataManager has no "HoldJump" key, the
        // chosen block's text is replaced by the HoldJump layout.
        if (!addedHoldJump)
        {
            if (!DataManager.isKey("HoldJump"))
            {
                blockAsset = Resources.Load<TextAsset>("RollingBounder/Blocks/HoldJump");
                blockString = blockAsset.text;
                addedHoldJump = true;
                Debug.LogError("Hold Jump");
            }
        }
        // Height is the newline-split count minus one, so a trailing newline yields no extra row.
        // For example, "a,b\nc,d\n" splits into three parts, giving y = 2, and its first line has
        // two fields, giving x = 2.
        y = blockString.Split('\n').Length - 1;
        x = blockString.Split('\n')[0].Split(',').Length;
        levels = new string[x, y];
        for (int i = y - 1; i >= 0; i--)
        {
            line = blockString.Split('\n')[i].Split(',');
            for (int j = 0; j < x; j++)
            {
                levels[j, i] = line[j];
            }
        }
        Block.AddUnits(levels);
        return x;
    }
    int LoadTransformBlock(int[] listBlock)
    {
        // Surrounds the random block with one-column GiantTransformer and NormalTransformer
        // columns. The two extra columns are why the result is x + 2.
        Block.AddUnits(new string[1, 3] { { "Ground7", "Ground3", "GiantTransformer" } });
        int x = LoadBlock(listBlock);
        Block.AddUnits(new string[1, 3] { { "Ground7", "Ground3", "NormalTransformer" } });
        return x + 2;
    }

    void paint(Unit u, int x, int y)
    {
        // Coin units and empty ids get no pooled object here. If the pool returns null, the cell
        // is left empty.
        if (!u.id.Equals("Coin") && !string.IsNullOrEmpty(u.id))
        {
            GameObject go = objectPooler.GetPooledGameObjectOfType(u.id);

            if (go != null)
            {
                go.transform.SetParent(_levelContainer);
                go.transform.localPosition = new Vector3(x, y);
                go.SetActive(true);

            }
        }
    }

    public void PlusCoin(Vector3 position)
    {
        // Updates the label from the new total that DataManager.PlusCoin returns, then shows a
        // pickup effect. The effect is placed at a world position, unlike painted units, which use
        // local positions.
        coinLabel.text = "" + DataManager.PlusCoin();
        GameObject go = objectPooler.GetPooledGameObjectOfType("CoinPickup");
        if (go != null)
        {
            go.transform.SetParent(_levelContainer);
            go.transform.position = position;
            go.SetActive(true);
        }
    }

    public void UpdateCoin()
    {
        coinLabel.text = "" + DataManager.GetCoin();
    }

    /// <summary>
    /// Both the hold-jump and the jump tutorial use the same jumpTutorial panel.
    /// </summary>
    public void ShowHoldJumpTutorial(string guide)
    {
        jumpTutorial.SetGuide(guide);
    }
    public void HideHoldJumpTutorial()
    {
        jumpTutorial.gameObject.SetActive(false);
    }

    public void ShowJumpTutorial(string guide)
    {
        jumpTutorial.SetGuide(guide);
    }
    public void HideJumpTutorial()
    {
        jumpTutorial.gameObject.SetActive(false);
    }
}
