/*
 * Keeps an ordered list of effect controllers, each optionally tagged with the timeline that
 * spawned it, and drives them as one batch. Update ticks every effect and drops the ones that
 * report they are dead. Remove, StopFxFromTimeline and Dispose call Stop on an effect before
 * letting go of it, so an effect always leaves the list stopped.
 */
namespace ArtSharedDll
{


using System.Collections.Generic;
using UnityEngine;

    public class BatchEffectController
    {
        class EffectNode
        {
            public EffectControllerBase fx;
            /// <summary>
            /// Timeline the effect came from, or null; StopFxFromTimeline compares it by reference.
            /// </summary>
            public TimeLine tl;
            public EffectNode(EffectControllerBase eff, TimeLine timeline)
            {
                fx = eff;
                tl = timeline;
            }
        }
        /// <summary>
        /// A linked list lets entries be unlinked mid-walk without shifting the rest.
        /// </summary>
        LinkedList<EffectNode> mEffList = new LinkedList<EffectNode>();

        public BatchEffectController()
        {

    }

        public void Pause()
        {
            LinkedListNode<EffectNode> iter = mEffList.First;
            while (iter != null)
            {
                iter.Value.fx.Pause();
                               iter = iter.Next;
            }
        }

        public void Resume()
        {
            LinkedListNode<EffectNode> iter = mEffList.First;
            while (iter != null)
            {
                iter.Value.fx.Resume();

                              iter = iter.Next;
            }
        }

        /// <summary>
        /// Null effects are ignored. The same effect may be added twice and then gets two nodes.
        /// </summary>
        public void Add(EffectControllerBase eff, TimeLine tl = null)
        {
            if (eff == null)
                return;
            mEffList.AddLast(new EffectNode(eff, tl));
        }
        public void Remove(EffectControllerBase eff)
        {
            if (eff == null)
                return;
            // Every node holding this effect is stopped and unlinked, so a duplicate add is fully
            // undone; Stop runs once per node.
            LinkedListNode<EffectNode> iter = mEffList.First;
            while (iter != null)
            {
                if (iter.Value.fx == eff)
                {
                    // Next is read before the node is unlinked, because a removed node no longer
                    // links to the rest of the list.
                    LinkedListNode<EffectNode> tmp = iter;
                    iter = iter.Next;
                    tmp.Value.fx.Stop();
                    mEffList.Remove(tmp);
                }
                else
                {
                    iter = iter.Next;
                }
            }
        }

        public void Update(float dt)
        {
            LinkedListNode<EffectNode> iter = mEffList.First;
            while (iter != null)
            {
                // A true return from the effect's Update means it has finished; it is stopped and
                // dropped in the same pass.
                bool effDead = iter.Value.fx.Update(dt);
                if (effDead)
                {
                    LinkedListNode<EffectNode> tmp = iter;
                    iter = iter.Next;
                    tmp.Value.fx.Stop();
                    mEffList.Remove(tmp);
                }
                else
                {
                    iter = iter.Next;
                }
            }
        }

        public void StopFxFromTimeline(TimeLine tl)
        {
            // Passing null matches every effect that was added without a timeline.
            LinkedListNode<EffectNode> iter = mEffList.First;
            while (iter != null)
            {
                if (iter.Value.tl == tl)
                {
                    LinkedListNode<EffectNode> tmp = iter;
                    iter = iter.Next;
                    tmp.Value.fx.Stop();
                    mEffList.Remove(tmp);
                }
                else
                {
                    iter = iter.Next;
                }
            }
        }

        public void Dispose()
        {
            LinkedListNode<EffectNode> iter = mEffList.First;
            while (iter != null)
            {
                iter.Value.fx.Stop();

                iter = iter.Next;
            }
            mEffList.Clear();
        }

    }
}
