/*
 * One riddle step's serializable state, made by RiddleLevelState.CurStep.
 */
using System;

[Serializable]
public class RiddleStepState
{
    public bool HasPayHint;
}
