/*
 * Exercises the behaviour tree nodes on a set of flags. Each leaf is true while its name is in the
 * set, and it records its ticks and transitions. The record then shows which children a selector,
 * random selector, sequence, loop or decorator runs, and in what order. Most cases step node
 * enumerators by hand through Drain. The last runs a tree component over real frames: it checks
 * that the tree transitions the node it leaves before ticking the new one, and that it stops after
 * StopBt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Jalrinor.Ai.BehaviorTree;
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Nodes;
using Jalrinor.Ai.BehaviorTree.Tickers;
using UnityEngine;
using Xunit;

public class BehaviorTreeTests : Scene
{
    public class Flags { public readonly HashSet<string> on = new HashSet<string>(); }

    class FlagEvaluater : AbsEvaluater<Flags>
    {
        readonly string name;
        public FlagEvaluater(string name) { this.name = name; }
        public override bool Evaluate(Flags input) { return input.on.Contains(name); }
    }

    class RecordTicker : AbsTicker<Flags>
    {
        readonly string name; readonly List<string> record; readonly float seconds;
        public RecordTicker(string name, List<string> record, float seconds = 0) { this.name = name; this.record = record; this.seconds = seconds; }
        public override IEnumerator Tick(Flags input)
        {
            record.Add("tick:" + name);
            // With seconds above zero the tick stays running that long, so the tree case sees a
            // node still busy across frames.
            if (seconds > 0) yield return new WaitForSeconds(seconds);
            else yield return null;
        }
        public override IEnumerator Transition(Flags input)
        {
            record.Add("transition:" + name);
            yield return null;
        }
    }

    readonly List<string> record = new List<string>();
    readonly Flags input = new Flags();
    /// <summary>
    /// Every leaf writes into the one shared record, so the order of entries across leaves is the
    /// order in which the nodes ran.
    /// </summary>
    ActionNode<Flags> Leaf(string name, float seconds = 0) { return new ActionNode<Flags>(new FlagEvaluater(name), new RecordTicker(name, record, seconds)); }

    /// <summary>
    /// Runs an enumerator to its end as a coroutine would, descending into any enumerator it
    /// yields; WaitForSeconds and null yields pass at once.
    /// </summary>
    static void Drain(IEnumerator e)
    {
        while (e.MoveNext()) if (e.Current is IEnumerator) Drain((IEnumerator)e.Current);
    }

    [Fact]
    public void SelectorTicksTheFirstTrueChildOnly()
    {
        var selector = new SelectorNode<Flags>(Leaf("a"), Leaf("b"), Leaf("c"));
        input.on.UnionWith(new[] { "b", "c" });
        Assert.True(selector.Evaluate(input));
        Drain(selector.Tick(input));
        Assert.Equal(new[] { "tick:b" }, record);
        input.on.Clear();
        Assert.False(selector.Evaluate(input));
    }

    [Fact]
    public void RandomSelectorPicksByWeight()
    {
        // A fixed seed keeps the 800 draws repeatable.
        UnityEngine.Random.seed = 7;
        var never = Leaf("never"); never.Weight = 0;
        var once = Leaf("once"); once.Weight = 1;
        var thrice = Leaf("thrice"); thrice.Weight = 3;
        var selector = new RandomSelectorNode<Flags>(never, once, thrice);
        input.on.UnionWith(new[] { "never", "once", "thrice" });
        var picks = new int[3];
        for (int i = 0; i < 800; i++)
        {
            Assert.True(selector.Evaluate(input));
            picks[selector.CurrentSelectNode]++;
        }
        Assert.Equal(0, picks[0]);
        // Weights 0, 1 and 3 give the last leaf 3 of every 4 picks, about 600 of 800; the range
        // allows for chance.
        Assert.InRange(picks[2] / 800f, 0.68f, 0.82f);
        once.Weight = 0; thrice.Weight = 0;
        // With every weight at zero the selector still picks one of its three children.
        Assert.True(selector.Evaluate(input));
        Assert.InRange(selector.CurrentSelectNode, 0, 2);
    }

    [Fact]
    public void SequenceTicksChildrenInOrderAndEvaluatesTheRunningOne()
    {
        var sequence = new SequenceNode<Flags>(Leaf("a"), Leaf("b"), Leaf("c"));
        input.on.Add("a");
        Assert.True(sequence.Evaluate(input));
        IEnumerator tick = sequence.Tick(input);
        // Two steps finish a's tick and reach the second child. The sequence now evaluates only b,
        // which is off, so it answers false although a is on.
        tick.MoveNext(); tick.MoveNext();
        Assert.Equal(1, sequence.LastRunningNode);
        Assert.False(sequence.Evaluate(input));
        Drain(tick);
        Assert.Equal(new[] { "tick:a", "tick:b", "tick:c" }, record);
        Assert.Equal(-1, sequence.LastRunningNode);
    }

    [Fact]
    public void LoopRepeatsItsChildLoopCountTimesAndTransitionsTheChild()
    {
        // A loop keeps a single child, so the second leaf is dropped.
        var loop = new LoopNode<Flags>(Leaf("a"), Leaf("dropped")) { LoopCount = 3 };
        Assert.Equal(1, loop.ChildrenCount);
        input.on.Add("a");
        Assert.True(loop.Evaluate(input));
        Drain(loop.Tick(input));
        Assert.Equal(3, record.Count(r => r == "tick:a"));
        Assert.Equal(0, loop.CurrentLoopCount);
        Drain(loop.Transition(input));
        Assert.Equal("transition:a", record.Last());
    }

    [Fact]
    public void DecoratorPassesEvaluationThrough()
    {
        var decorator = new DecoratorNode<Flags>(Leaf("a"));
        Assert.False(decorator.Evaluate(input));
        input.on.Add("a");
        Assert.True(decorator.Evaluate(input));
    }

    public class FlagTree : AbsBehaviorTree<Flags>
    {
        public static List<AbsNode<Flags>> nodes;
        public override void Awake()
        {
            rootNode = new SelectorNode<Flags>(nodes);
            input = new Flags();
            base.Awake();
        }
    }

    [Fact]
    public void TreeTransitionsTheLeftNodeThenTicksTheNewOne()
    {
        // One-second ticks keep x running over the first frames, so the switch to y lands while x
        // is still the running node.
        FlagTree.nodes = new List<AbsNode<Flags>> { Leaf("x", 1f), Leaf("y", 1f) };
        var tree = new GameObject("tree").AddComponent<FlagTree>();
        tree.input.on.Add("x");
        Frames(2);
        Assert.Equal(new[] { "tick:x" }, record);
        tree.input.on.Clear(); tree.input.on.Add("y");
        Frames(3);
        Assert.Equal(new[] { "tick:x", "transition:x", "tick:y" }, record);
        Frames(40);
        Assert.Equal("tick:y", record[3]); // ticked again once its tick ended
        tree.StopBt();
        Frames(40);
        // After StopBt no further tick is recorded, though 40 frames would have covered another
        // one-second tick.
        Assert.Equal(4, record.Count);
    }
}
