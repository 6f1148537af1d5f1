/*
 * Keeps a static queue of posted actions and drains it on the calling thread. Run repeats passes
 * until a pass finds the queue empty, so actions posted by other actions also run.
 */
using System;
using System.Collections.Generic;


namespace Robot.Helper
{ 
    public class IoService { 
        static readonly LinkedList<Action> actionQueue = new LinkedList<Action>();

        public static void Run() {
            do
            {
            } while (RunOnce());
        }

        public static bool RunOnce() {
            if (actionQueue.Count > 0)
            {
                LinkedListNode<Action> curr = actionQueue.First;
                while (curr != null)
                {
                    Action act = curr.Value;
                    // The next node is taken before removal and invocation, so an action posted
                    // while the last node runs is left for the next pass.
                    curr = curr.Next;
                    actionQueue.Remove(act);
                    act.Invoke();
                }
                return true;
            }
            return false;
        }

        public static void Post(Action act) {
            actionQueue.AddLast(act);
        }

    } 

}
