/// <summary>
/// Keeps a stack of counters, one for each open nesting level: PushLevel opens a level starting at
/// zero, IncrementCount and DecrementCount change only the innermost level, and PopLevel discards
/// it. With no level open, increments are ignored, DecrementCount returns false and CurrentCount
/// returns -1.
/// </summary>
internal sealed class NestingLevelTracker
{
    private readonly System.Collections.Generic.Stack<NestingLevelTracker.LevelFrame> levels = new System.Collections.Generic.Stack<NestingLevelTracker.LevelFrame>();
    private sealed class LevelFrame
    {
        public int Count;
    }
    public void PushLevel()
    {
        this.levels.Push(new NestingLevelTracker.LevelFrame());
    }
    public void PopLevel()
    {
        // The guard makes a pop with no open level do nothing instead of letting Stack.Pop throw.
        if (this.levels.Count > 0)
        {
            this.levels.Pop();
        }
    }
    public void IncrementCount()
    {
        if (this.levels.Count > 0)
        {
            this.levels.Peek().Count++;
        }
    }
    public bool DecrementCount()
    {
        if (this.levels.Count > 0)
        {
            this.levels.Peek().Count--;
            return true;
        }
        return false;
    }
    public bool HasLevel
    {
        get { return this.levels.Count > 0; }
    }

    public int CurrentCount
    {
        get
        {
            if (this.levels.Count <= 0)
            {
                return -1;
            }
            return this.levels.Peek().Count;
        }
    }
}
