/*
 * Drives the state machine and the coroutine manager through frames of the test world. The FSM
 * cases record each state's enter and leave hooks and check which transitions fire, what deleting
 * a state changes, and which errors null, duplicate and missing input print. The coroutine cases
 * check that a name holds one routine and when frame and time delays fire.
 */
using System.Collections;
using System.Collections.Generic;
using Xunit;

public class FsmCoroutineTests
{
    class State : FSMState
    {
        private readonly List<string> _Log;

        public State(int id, List<string> log) : base((StateID)id)
        {
            _Log = log;
        }

        public override void DoBeforeEntering()
        {
            _Log.Add("enter " + (int)ID);
        }

        public override void DoBeforeLeaving()
        {
            _Log.Add("leave " + (int)ID);
        }
    }

    [Fact]
    public void FsmAddsTransitionsAndDeletes()
    {
        TestWorld.Reset();
        var log = new List<string>();
        var first = new State(1, log);
        var second = new State(2, log);
        first.AddTransition((Transition)1, (StateID)2);
        second.AddTransition((Transition)2, (StateID)1);
        // The expected log below begins with enter 1 before any transition, so the start state's
        // enter hook has already run by the time the first transition is performed.
        var fsm = new FSMSystem((StateID)1, first);
        fsm.AddState(first);
        fsm.AddState(second);

        // Transition 2 is registered only on the second state, so from state 1 it is refused and
        // no hook runs.
        Assert.False(fsm.PerformTransition((Transition)2));
        Assert.True(fsm.PerformTransition((Transition)1));
        Assert.Same(second, fsm.CurrentState);
        Assert.Equal((StateID)2, fsm.CurrentStateID);
        Assert.Equal(new[] { "enter 1", "leave 1", "enter 2" }, log);

        // After state 1 is deleted, state 2's only transition points at a missing state, so it is
        // refused and state 2 stays current.
        fsm.DeleteState((StateID)1);
        Assert.False(fsm.PerformTransition((Transition)2));
        Assert.Same(second, fsm.CurrentState);
    }

    [Fact]
    public void FsmReportsNullAndDuplicateStatesAndAddsNoDuplicate()
    {
        TestWorld.Reset();
        var fsm = new FSMSystem((StateID)1, new FSMState((StateID)1));
        string log = TestWorld.Output(() =>
        {
            fsm.AddState(null);
            fsm.AddState(new FSMState((StateID)1));
            fsm.AddState(new FSMState((StateID)2));
            fsm.AddState(new FSMState((StateID)2));
            Assert.False(fsm.PerformTransition(Transition.NullTransition));
            fsm.DeleteState(StateID.NullStateID);
        });
        Assert.Contains("FSM ERROR: Null reference is not allowed", log);
        Assert.Contains("FSM:state 2 has already been added", log);
        Assert.Contains("NullTransition is not allowed", log);
        Assert.Contains("NullStateID is not allowed", log);

        fsm.DeleteState((StateID)2);
        log = TestWorld.Output(() => fsm.DeleteState((StateID)2));
        Assert.Contains("Impossible to delete state 2", log);
    }

    [Fact]
    public void CoroutineNameRunsOneRoutine()
    {
        TestWorld.Reset();
        var seen = new List<string>();
        IEnumerator Tick(string tag)
        {
            while (true)
            {
                seen.Add(tag);
                yield return null;
            }
        }
        // Each routine runs its first step as soon as it is added. The second add under the same
        // name stops the first, so only b advances in the frame, giving a, b, b.
        CoroutineManager.Instance.AddCoroutine("job", Tick("a"));
        CoroutineManager.Instance.AddCoroutine("job", Tick("b"));
        TestWorld.Frames(1);
        Assert.Equal(new[] { "a", "b", "b" }, seen);

        CoroutineManager.Instance.RemoveCoroutine("job");
        TestWorld.Frames(1);
        Assert.Equal(3, seen.Count);
    }

    [Fact]
    public void FrameDelayWaitsExactlyThatManyFrames()
    {
        TestWorld.Reset();
        bool ran = false;
        CoroutineManager.Instance.DelayStart(3, () => ran = true);
        TestWorld.Frames(2);
        Assert.False(ran);
        TestWorld.Frames(1);
        Assert.True(ran);
    }

    [Fact]
    public void TimeAndKeyedDelaysWaitGameTime()
    {
        TestWorld.Reset();
        var ran = new List<string>();
        CoroutineManager.Instance.DelayStart(1f, () => ran.Add("time"));
        CoroutineManager.Instance.DelayStart("key", 0.5f, () => ran.Add("key"));
        CoroutineManager.Instance.DelayStart("dropped", 0.5f, () => ran.Add("dropped"));
        CoroutineManager.Instance.RemoveCoroutine("dropped");

        // At 0.25 s per frame, the 0.5 s keyed delay fires after the second frame and the 1 s
        // delay after the fourth. The delay under dropped was removed by key before any frame, so
        // it never runs.
        TestWorld.Frames(1, 0.25f);
        Assert.Empty(ran);
        TestWorld.Frames(1, 0.25f);
        Assert.Equal(new[] { "key" }, ran);
        // Reusing the key after its first delay has run starts a new 0.25 s wait, which fires on
        // the next frame, still before the 1 s delay.
        CoroutineManager.Instance.DelayStart("key", 0.25f, () => ran.Add("key again"));
        TestWorld.Frames(1, 0.25f);
        Assert.Equal(new[] { "key", "key again" }, ran);
        TestWorld.Frames(1, 0.25f);
        Assert.Equal(new[] { "key", "key again", "time" }, ran);
    }
}
