/*
 * Drives a per-level first-time tutorial as a sequence of child objects under one steps Transform.
 * SetLevel picks the steps for a 1-based level and rewinds the index. Each OnNext call advances to
 * the next child, shows only that child, and runs the step behaviours attached to it: analytics
 * logging, a timed pause, closing panels, an animation or the guide character. Timed steps move on
 * by broadcasting FTUE_NEXT, the same event OnDispatchEvent sends. OnNext returns false and hides
 * everything once the steps run out.
 */
using UnityEngine;

namespace Zenrorel.AirlineTycoon.Views.HUD
{
    using Zendenor.Core;
    using Zendenor.Events;
    using Zendenor.Logs;
    using Zendenor.Tasks;
    
    using Zenrorel.AirlineTycoon.Configs;
    using Zenrorel.AirlineTycoon.Models;

    using Zenject;
    
    public class FTUEMediator : ZendenorBaseMonoBehaviour
    {
        [Inject]
        private DiContainer _container;
        [Inject]
        public EventsManager eventsManager;

        [Inject]
        public global::AirlineTycoon.AnalyticsManager analyticsManager;

        [Inject]
        public IZendenorLogger log;

        [Inject]
        public PlayerModel playerModel;
        
        public Transform[] levelSteps;

        private Transform stepsTransform;

        public FTUECharacterAnimation character;

        /// <summary>
        /// -1 means no step is shown yet; the first OnNext call moves it to 0.
        /// </summary>
        public int index { get; private set; }

        private void Awake()
        {
            index = -1;
        }

        public void OnDispatchEvent()
        {
            this.eventsManager.Broacast(EventList.FTUE_NEXT, this);
        }

        /// <summary>
        /// Needs SetLevel to have run with FTUE enabled, because stepsTransform is only assigned
        /// there. Example: with three children, successive calls show children 0, 1 and 2, and the
        /// fourth call returns false.
        /// </summary>
        public bool OnNext()
        {
            this.index++;
            this.log.Debug(this + " OnNext: " + this.index);
            int len = this.stepsTransform.childCount;
            if (this.index < len)
            {
                int i = 0;
                foreach (Transform t in this.stepsTransform)
                {
                    if (i == this.index)
                    {
                        // The character is hidden first, so it stays visible only on steps that
                        // carry FTUECharacterStep.
                        this.character.gameObject.SetActive(false);

                        t.gameObject.SetActive(true);

                        if (t.gameObject.GetComponent<FTUELogEvent>() != null)
                        {
                            analyticsManager.LogCustomEvent(t.gameObject.GetComponent<FTUELogEvent>().EventName);
                        }
                        if (t.gameObject.GetComponent<FTUEStep11>() != null)
                        {
                            this.Wait();
                        }

                        if (t.gameObject.GetComponent<FTUEStep15>() != null)
                        {
                            this.ClosePanels();
                        }

                        if (t.gameObject.GetComponent<FTUEStepAnimation>() != null)
                        {
                            t.gameObject.GetComponent<FTUEStepAnimation>().Play();
                        }

                        if (t.gameObject.GetComponent<FTUECharacterStep>() != null)
                        {
                            this.character.gameObject.SetActive(true);

                            this.character.Show(t.gameObject.GetComponent<FTUECharacterStep>().Message, t.gameObject.GetComponent<FTUECharacterStep>().FaceId, t.gameObject.GetComponent<FTUECharacterStep>().DoAnim);
                        }
                    }
                    else
                    {
                        // Every other step is stopped and hidden, so exactly one child is active
                        // after the loop.
                        if (t.gameObject.GetComponent<FTUEStepAnimation>() != null)
                        {
                            t.gameObject.GetComponent<FTUEStepAnimation>().Stop();
                        }
                        t.gameObject.SetActive(false);
                    }
                    i++;
                }

                return true;
            }
            else
            {
                // Past the last step, both the steps container and this mediator are disabled.
                this.stepsTransform.gameObject.SetActive(false);
                this.gameObject.SetActive(false);
                return false;
            }
        }

        private void ClosePanels()
        {
            this.eventsManager.Broacast(EventList.CLOSE_PANEL, this);
        }

        private void Wait()
        {
            // Zenject builds the PauseTask and passes 2.5f as an extra constructor argument. When
            // the task completes, OnTaskCompleted advances the tutorial.
            var task = _container.Instantiate(typeof(PauseTask), new object[] { 2.5f }) as ITask;
            
            task.TaskComplete += this.OnTaskCompleted;
            
            task.Run();
        }

        /// <summary>
        /// Detaches from the finished task first, then broadcasts FTUE_NEXT to request the next
        /// step.
        /// </summary>
        private void OnTaskCompleted(object sender, TaskEventArgs e)
        {
            (sender as ITask).TaskComplete -= this.OnTaskCompleted;
            
            this.eventsManager.Broacast(EventList.FTUE_NEXT, this);
        }

        public void SetLevel(int level)
        {
            index = -1;

            if (this.playerModel.FTUEEnabled)
            {
                this.gameObject.SetActive(true);

                // level is 1-based, so level 1 uses levelSteps[0].
                this.stepsTransform = this.levelSteps[level - 1];
            }
            else
            {
                this.gameObject.SetActive(false);
            }

        }
    }
}
