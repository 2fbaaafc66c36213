// Stand-in for CRI ADX2's sound source and playback: it sounds nothing. A playback keeps the block
// playing; a block set as the next one plays at once, as if the current block had just ended.
using UnityEngine;

public class CriAtomSource : Behaviour
{
    // The cue last asked for, for the tests to see.
    public int lastCue = -1;

    public CriAtomExPlayback Play()
    {
        return new CriAtomExPlayback();
    }

    public CriAtomExPlayback Play(int cueId)
    {
        lastCue = cueId;
        return new CriAtomExPlayback();
    }
}

public class CriAtomExPlayback
{
    int block;

    public int GetCurrentBlockIndex()
    {
        return block;
    }

    public void SetNextBlockIndex(int index)
    {
        block = index;
    }
}
