using System;
using System.Collections.Generic;

[Serializable]
public class RiddleLevelState
{
    public int ID;
    public int PlayProgress;
    public int EducateSucCount;
    public List<RiddleStepState> StepStates = new List<RiddleStepState>();

    /// <summary>
    /// The state of the step at PlayProgress, made when first reached.
    /// </summary>
    public RiddleStepState CurStep
    {
        get
        {
            while (StepStates.Count <= PlayProgress)
            {
                StepStates.Add(new RiddleStepState());
            }
            return StepStates[PlayProgress];
        }
    }
}
