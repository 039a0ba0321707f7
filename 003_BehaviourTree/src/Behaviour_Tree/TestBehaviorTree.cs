/*
 * A test behaviour tree driven by number keys. Awake builds a root selector over one selector,
 * which first tries a selector over the Alpha1 and Alpha2 actions and then a sequence over Alpha3
 * and Alpha4. Each action pairs a TestEvaluater, which passes only on the frame its key goes down,
 * with a TestTicker that logs staged progress over time. The tree and input are assigned before
 * base.Awake runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Ai.BehaviorTree;
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Nodes;
using Jalrinor.Ai.BehaviorTree.Tickers;

public class TestBehaviorTree : AbsBehaviorTree<TestInput>
{
    private TestEnumerator testEnumerator = new TestEnumerator();

    public TestBehaviorTree() { }

    public override void Awake()
    {
        Dev.Log.D("Awake");

        rootNode = NodeFactory.NewNode<TestInput>(NodeType.RootNode) as SelectorNode<TestInput>;
        ActionNode<TestInput> defaultNode = new ActionNode<TestInput>(new DefaultEvaluater());

        ActionNode<TestInput> actionNode1 = NewActionNode(KeyCode.Alpha1.ToString());
        ActionNode<TestInput> actionNode2 = NewActionNode(KeyCode.Alpha2.ToString());


        ActionNode<TestInput> actionNode3 = NewActionNode(KeyCode.Alpha3.ToString());
        ActionNode<TestInput> actionNode4 = NewActionNode(KeyCode.Alpha4.ToString());

        AbsGroupNode<TestInput> s1 = new SelectorNode<TestInput>();
        AbsGroupNode<TestInput> s2 = new SelectorNode<TestInput>();
        s2.AddChild(actionNode1);
        s2.AddChild(actionNode2);
        AbsGroupNode<TestInput> s3 = new SequenceNode<TestInput>();
        s3.AddChild(actionNode3);
        s3.AddChild(actionNode4);
        s1.AddChild(s2);
        s1.AddChild(s3);

        // rootNode is reassigned here, so the tree consists of this selector with s1 as its only
        // child.
        rootNode = new SelectorNode<TestInput>();
        rootNode.AddChild(s1);
        input = new TestInput();
        base.Awake();
    }
    /// <summary>
    /// Polls the keys once per frame, forever. On a press it steps through the matching
    /// testEnumerator routine, logging and passing on each value that routine yields. Key checks
    /// resume only after that routine has ended.
    /// </summary>
    IEnumerator Test()
    {
        while (true)
        {
            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                IEnumerator e = testEnumerator.Test1(1);
                while (e.MoveNext())
                {
                    Dev.Log.D("Test 1");
                    yield return e.Current;
                }
            }
            if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                IEnumerator e = testEnumerator.Test2(1);
                while (e.MoveNext())
                {
                    Dev.Log.D("Test 2");
                    yield return e.Current;
                }
            }
            if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                IEnumerator e = testEnumerator.Test3(this);
                while (e.MoveNext())
                {
                    Dev.Log.D("Test 3");
                    yield return e.Current;
                }
            }
            yield return null;
        }
    }


    /// <summary>
    /// Always passes, so an action built with it is always eligible.
    /// </summary>
    public class DefaultEvaluater : AbsEvaluater<TestInput>
    {
        public DefaultEvaluater()
        {
        }

        public override bool Evaluate(TestInput input)
        {
            return true;
        }
    }

    /// <summary>
    /// The debug name doubles as the key name: KeyCode.Alpha1.ToString() gives the text that
    /// TestEvaluater parses back into the same KeyCode.
    /// </summary>
    public ActionNode<TestInput> NewActionNode(string debugName)
    {
        return new ActionNode<TestInput>(new TestEvaluater(debugName), new TestTicker(debugName));
    }

    public class TestEvaluater : AbsEvaluater<TestInput>
    {

        private string debugName;
        private bool inited = false;
        private bool result = false;

        public TestEvaluater(string debugName)
        {
            this.debugName = debugName;
        }

        public override bool Evaluate(TestInput input)
        {
            // Enum.Parse throws if debugName is not a KeyCode name. GetKeyDown is true only in the
            // frame the key goes down, so this passes for that one frame.
            result = Input.GetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), debugName));
            if (result)
                Dev.Log.D("Evaluate:" + debugName + ":" + result);
            return result;
        }
    }


    public class TestTicker : AbsTicker<TestInput>
    {
        private string debugName;
        public TestTicker(string debugName)
        {
            this.debugName = debugName;
        }

        /// <summary>
        /// Logs three stages. The second comes one frame after the first, and the third three
        /// seconds later. It then waits three more seconds before ending.
        /// </summary>
        public override IEnumerator Tick(TestInput input)
        {
            Dev.Log.D("Tick1:" + debugName);
            yield return null;
            Dev.Log.D("Tick2:" + debugName);
            yield return new WaitForSeconds(3);
            Dev.Log.D("Tick3:" + debugName);
            yield return new WaitForSeconds(3);
        }

        /// <summary>
        /// Same staging and timing as Tick, with Transition log lines.
        /// </summary>
        public override IEnumerator Transition(TestInput input)
        {
            Dev.Log.D("Transition1:" + debugName);
            yield return null;
            Dev.Log.D("Transition2:" + debugName);
            yield return new WaitForSeconds(3);
            Dev.Log.D("Transition3:" + debugName);
            yield return new WaitForSeconds(3);
        }
    }
}
