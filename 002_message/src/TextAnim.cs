/*
 * Animates a text one block at a time. Begin destroys the table's old children, splits the text
 * into label blocks and centres the table horizontally. The mode then sets the order in which
 * blocks start, and each block gets its own start delay. Start times are spaced by duration shared
 * across the blocks, or by interval when it is nonzero. BeginBlock plays every enabled
 * GokitCtrlBase on a block with that delay.
 */
using System;

using UnityEngine;

public class TextAnim : MonoBehaviour
{
    public UILabel[] blocks;

    public UITable table;

    public float delay;

    public float duration;

    public float interval;

    public string text;

    public TextAnimMode way;

    public  void Split(TextSplitter.SplitMode splitMode)
    {
        this.blocks = TextSplitter.SepareBlocks(this, splitMode);

        // Moves the table so its centre sits at x 0: a bounds width of 200 puts it at x -100, with
        // y and z reset to 0.
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(this.table.transform);
        Vector3 tablePos = Vector3.zero;
        tablePos.x = -bounds.size.x / 2;
        this.table.transform.localPosition = tablePos;
    }

    public void Begin()
    {
        // Unity destroys objects only at the end of the frame, so each child is detached first.
        // This takes it out of the table at once, so it does not count in the new split and
        // bounds.
        for (int i = this.table.transform.childCount; i > 0; i--)
        {
            GameObject childObject = this.table.transform.GetChild(i - 1).gameObject;
            childObject.transform.parent = null;
            GameObject.Destroy(childObject);
        }
        this.Split(TextSplitter.SplitMode.CHARS);
        this.Process();
    }

    void Process()
    {
        switch (this.way)
        {
            case TextAnimMode.FIRST_LAST:
                this.ProcessFirstToLast();
                break;
            case TextAnimMode.LAST_FIRST:
                this.ProcessLastToFirst();
                break;
            case TextAnimMode.EDGES_CENTER:
                this.ProcessEdgesToCenter();
                break;
            case TextAnimMode.CENTER_EDGES:
                this.ProcessCenterToEdges();
                break;
            case TextAnimMode.RANDOM:
                this.ProcessRandom();
                break;
            default:
                this.ProcessFirstToLast();
                break;
        }
    }

    void ProcessFirstToLast()
    {
        // Example: a duration of 1 over 4 blocks gives steps of 0.25, so the last block starts
        // 0.75 after delay.
        float blockTiming = this.duration / this.blocks.Length;
        if (interval != 0)
        {
            blockTiming = interval;
        }
        float blockDelay = this.delay;

        foreach (UILabel block in this.blocks)
        {
            this.BeginBlock(block, blockDelay);
            blockDelay += blockTiming;
        }
    }

    void ProcessLastToFirst()
    {
        float blockTiming = this.duration / this.blocks.Length;
        if (interval != 0)
        {
            blockTiming = interval;
        }
        float blockDelay = this.delay;

        for (int i = this.blocks.Length; i > 0; i--)
        {
            this.BeginBlock(blocks[i - 1], blockDelay);
            blockDelay += blockTiming;
        }
    }

    void ProcessCenterToEdges()
    {
        // The step is halved because the delays only climb to about half the block count. With 5
        // blocks and a duration of 1, the step is 0.1 and mid is 2, so blocks 0 to 4 start at
        // delay plus 0.2, 0.1, 0, 0.1 and 0.2.
        float blockTiming = this.duration / this.blocks.Length / 2;
        if (interval != 0)
        {
            blockTiming = interval;
        }
        float blockDelay = this.delay;

        int mid = this.blocks.Length / 2;

        for (int i = 0; i < this.blocks.Length; i++)
        {
            blockDelay = delay + Mathf.Abs(mid - i) * blockTiming;
            this.BeginBlock(blocks[i], blockDelay);
        }
    }

    void ProcessEdgesToCenter()
    {
        float blockTiming = this.duration / this.blocks.Length / 2;
        if (interval != 0)
        {
            blockTiming = interval;
        }
        float blockDelay = this.delay;

        int mid = this.blocks.Length / 2;

        for (int i = 0; i < this.blocks.Length; i++)
        {
            // Uses the inverse of the centre-out distance, so the edges start first. Five blocks
            // give multipliers 0, 1, 2, 1, 0; four blocks give 0, 1, 2, 1.
            blockDelay = delay + (mid - Mathf.Abs(mid - i)) * blockTiming;
            this.BeginBlock(blocks[i], blockDelay);
        }
    }

    void ProcessRandom()
    {
        float blockTiming = this.duration / this.blocks.Length;
        if (interval != 0)
        {
            blockTiming = interval;
        }
        float blockDelay = this.delay;

        // Shuffles a copy so the blocks array keeps its reading order.
        UILabel[] tmpBlocks = new UILabel[blocks.Length];
        Array.Copy(blocks, tmpBlocks, blocks.Length);
        float[] sortKeys = new float[tmpBlocks.Length];
        for (int i = 0; i < sortKeys.Length; i++)
        {
            sortKeys[i] = UnityEngine.Random.value;
        }
        // Sorting by one random key per block gives each order an even chance.
        Array.Sort(sortKeys, tmpBlocks);

        foreach (UILabel block in tmpBlocks)
        {
            this.BeginBlock(block, blockDelay);
            blockDelay += blockTiming;
        }
    }

    void BeginBlock(UILabel block, float startTime)
    {
        GokitCtrlBase[] theControls = block.gameObject.GetComponents<GokitCtrlBase>();

        foreach (GokitCtrlBase theControl in theControls)
        {
            if (theControl.enabled)
            {
                theControl.delay = startTime;
                theControl.Play();
            }
        }
    }
}
