// Stand-in for the engine's coroutines and yield instructions, stepped by EngineLoop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { NextFrame, Seconds, EndOfFrame, FixedUpdate, Other }

        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly string methodName;
        internal bool done;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Wait wait;
        int resumeFrame;
        double resumeTime;
        int resumeFixedStep;
        Coroutine waitingOn;

        Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.routine = routine;
            this.methodName = methodName;
            stack.Push(routine);
        }

        // Runs the routine up to its first yield right away, like the engine.
        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: the routine is null.");
                return null;
            }
            if ((object)owner.go == null || owner.destroyed || !owner.go.inHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + ((object)owner.go == null ? "" : owner.go.name) + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(owner, routine, methodName);
            EngineLoop.coroutines.Add(co);
            co.Advance();
            return co;
        }

        internal void Stop()
        {
            done = true;
        }

        void Advance()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    done = true;
                    return;
                }
                if (done)
                    return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                        done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                SetWait(y);
                return;
            }
        }

        void SetWait(object y)
        {
            resumeFrame = Time.frameCount + 1;
            waitingOn = null;
            if (y is WaitForSeconds ws)
            {
                wait = Wait.Seconds;
                resumeTime = Time.now + ws.seconds;
            }
            else if (y is WaitForEndOfFrame)
            {
                wait = Wait.EndOfFrame;
                if (!EngineLoop.inEndOfFrame)
                    resumeFrame = Time.frameCount;
            }
            else if (y is WaitForFixedUpdate)
            {
                wait = Wait.FixedUpdate;
                resumeFixedStep = EngineLoop.fixedStepCount + 1;
            }
            else if (y is Coroutine other)
            {
                wait = Wait.Other;
                waitingOn = other;
            }
            else
            {
                // Any other yielded value resumes on the next frame, an AsyncOperation included;
                // Unity instead waits for an AsyncOperation to finish.
                wait = Wait.NextFrame;
            }
        }

        bool Ready(Wait phase)
        {
            if (done || wait != phase)
                return false;
            switch (wait)
            {
                case Wait.Seconds:
                    return Time.frameCount >= resumeFrame && Time.now >= resumeTime - 1e-9;
                case Wait.FixedUpdate:
                    return EngineLoop.fixedStepCount >= resumeFixedStep;
                case Wait.Other:
                    return waitingOn.done && Time.frameCount >= resumeFrame;
                default:
                    return Time.frameCount >= resumeFrame;
            }
        }

        // Resumes the coroutines, existing when the phase began, whose wait is over in that phase.
        internal static void RunPhase(params Wait[] phases)
        {
            List<Coroutine> list = EngineLoop.coroutines;
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                Coroutine co = list[i];
                foreach (Wait phase in phases)
                {
                    if (co.Ready(phase))
                    {
                        co.Advance();
                        break;
                    }
                }
            }
        }
    }
}
