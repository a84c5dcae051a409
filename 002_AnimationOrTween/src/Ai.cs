/*
 * Drives monster behaviour as a queue of actions that run one at a time. BaseAi moves the head of
 * its list into current and executes it. Each concrete action leaves a callback on the monster's
 * animator board that calls next again, so the actions chain until the queue is empty. MonsterAi
 * then refills the queue with one weighted group of actions, taken from the AI config stage that
 * matches the monster's current HP. start must be called before next does anything, and stop or a
 * hit halts the chain until start is called again.
 */
using System.Collections.Generic;
using UnityEngine;
using Schemas;


public class BaseAi : MonoBehaviour 
{
    /// <summary>
    /// The action that next started most recently; stopAll calls its stop and then clears it.
    /// </summary>
    protected BaseAiAction current;

    /// <summary>
    /// Pending actions in run order; next always takes index 0.
    /// </summary>
    protected List<BaseAiAction> actions = new List<BaseAiAction>();
    
    void Start()
    {
    
    }

    void Update()
    {
    
    }

    public virtual void start()
    {

    }

    public virtual void stop()
    {

    }

    public virtual void onHited(int dmg)
    {
        
    }

    public virtual void add(BaseAiAction action)
    {
        this.actions.Add(action);
    }

    public virtual bool next()
    {
        // An empty queue returns false and leaves current as it was, which MonsterAi treats as the
        // signal to refill.
        if (this.actions.Count == 0)
        {
            return false;
        }

        this.current = this.actions[0];
        // The head is removed before execute runs, so an action that calls next from inside
        // execute sees the queue already advanced.
        this.actions.RemoveAt(0);
        this.current.execute(this);
        return true;
    }

    public virtual void stopAll()
    {
        // The running action is stopped and the queue is cleared together, so nothing queued
        // earlier resumes after a stop.
        if (current != null)
        {
            current.stop(this);
            this.current = null;
        }
        this.actions.Clear();
    }
}
public class MonsterAi : BaseAi
{
    public MonsterController cntl;
    /// <summary>
    /// The stage used at the previous stage switch; when the stage found by HP differs from it, a
    /// switch group is picked instead of a regular Initiative group.
    /// </summary>
    protected Schemas.AiConfigAIStage lastStage = null;

    /// <summary>
    /// Starts true so that the first start call runs; while it is true, MonsterAi.next returns at
    /// once and nothing is queued.
    /// </summary>
    protected bool stoped = true;
    void Start()
    {

    }

    void Update()
    {

    }

    public override void start()
    {
        // A start while the AI is already running is ignored, so next is not called a second time.
        if (!stoped)
        {
            return;
        }
        base.start();
        if (cntl == null)
        {
            cntl = GetComponent<MonsterController>();
        }
        // Clearing lastStage makes the first refill a stage switch whenever HP is at or above the
        // threshold of the stage it finds.
        lastStage = null;
        stoped = false;
        next();
    }

    public override void stop()
    {
        stoped = true;
        this.stopAll();
    }

    public override void onHited(int dmg)
    {
        base.onHited(dmg);
        // A hit drops the queue and marks the AI stopped, and it stays idle until start is called
        // again.
        stopAll();
        stoped = true;
    }
    

    /// <summary>
    /// Returns true when the AI is stopped or dead, or when a queued action started; returns false
    /// when the queue was empty, even if a new group was then picked and started.
    /// </summary>
    public override bool next()
    {
        if (stoped)
        {
            return true;
        }
        // With no attr, or with HP at or below 0, the chain ends and nothing is queued.
        if (cntl.attr == null || cntl.attr.CurHp <= 0)
        {
            return true;
        }
        if (!base.next())
        {
            MonsterConfigMonsters monsterInfo = MonsterConfigData.getInstance().getMonsterInfoByID((cntl.attr as MonsterInfo).monsterId);
            if (monsterInfo != null)
            {
                AiConfigAIStage curStage = AiConfig.findAiStageByHp(monsterInfo.AiId, cntl.attr.CurHp);

                // A stage switch means the stage found by HP differs from lastStage and HP is at
                // or above that stage's Hp threshold.
                if (lastStage != curStage && cntl.attr.CurHp >= curStage.Hp)
                {
                    //阶段切换
                    if (cntl.animator_fsm.last_state_name == AnimatorFSMHurtState.STATE_NAME 
                        || cntl.animator_fsm.last_state_name == AnimatorFSMFloatState.STATE_NAME)
                    {
                        // When the animator's previous state was hurt or float, the switch draws
                        // from the Passivity groups; otherwise it draws from ChangeStage.
                        bool next = false;
                        // Weighted pick: rand is 0 to 99, and each group's Probability is
                        // subtracted until rand fits. With Probabilities 30 and 70, a roll of 45
                        // fails the first group, drops to 15 and picks the second; a roll equal to
                        // a Probability picks that group.
                        int rand = UnityEngine.Random.Range(0, 100);
                        for (int i = 0; i < curStage.Passivity.Length; i++)
                        {
                            if (rand <= curStage.Passivity[i].Probability)
                            {
                                for (int j = 0; j < curStage.Passivity[i].Action.Length; j++)
                                {
                                    // Unknown action types come back null from the factory and are
                                    // skipped, so a group can queue fewer actions than it lists.
                                    BaseAiAction action = AiActionFactory.createAction(curStage.Passivity[i].Action[j].Type, curStage.Passivity[i].Action[j].Value);
                                    if (action != null)
                                    {
                                        add(action);
                                    }
                                }
                                next = true;
                                // base.next starts the first queued action directly, skipping the
                                // checks this method has already passed.
                                base.next();
                                break;
                            }
                            rand -= curStage.Passivity[i].Probability;
                        }
                        // If the roll fits no group, Passivity falls back to group 0.
                        if (!next)
                        {
                            for (int j = 0; j < curStage.Passivity[0].Action.Length; j++)
                            {
                                BaseAiAction action = AiActionFactory.createAction(curStage.Passivity[0].Action[j].Type, curStage.Passivity[0].Action[j].Value);
                                if (action != null)
                                {
                                    add(action);
                                }
                            }
                            next = true;
                            base.next();
                        }
                    }
                    else
                    {
                        // The same weighted roll, but with no fallback: a roll past every
                        // ChangeStage group queues and starts nothing.
                        int rand = UnityEngine.Random.Range(0, 100);
                        for (int i = 0; i < curStage.ChangeStage.Length; i++)
                        {
                            if (rand <= curStage.ChangeStage[i].Probability)
                            {
                                for (int j = 0; j < curStage.ChangeStage[i].Action.Length; j++)
                                {
                                    BaseAiAction action = AiActionFactory.createAction(curStage.ChangeStage[i].Action[j].Type, curStage.ChangeStage[i].Action[j].Value);
                                    if (action != null)
                                    {
                                        add(action);
                                    }
                                }
                                base.next();
                                break;
                            }
                            rand -= curStage.ChangeStage[i].Probability;
                        }
                    }
                    // lastStage changes only on a switch, so later refills use Initiative until HP
                    // leads to a different stage.
                    lastStage = curStage;
                }
                else
                {
                    // No switch: the same roll over the Initiative groups, and a roll past all of
                    // them starts nothing.
                    int rand = UnityEngine.Random.Range(0, 100);
                    for (int i = 0; i < curStage.Initiative.Length; i++)
                    {
                        if (rand <= curStage.Initiative[i].Probability)
                        {
                            for (int j = 0; j < curStage.Initiative[i].Action.Length; j++)
                            {
                                BaseAiAction action = AiActionFactory.createAction(curStage.Initiative[i].Action[j].Type, curStage.Initiative[i].Action[j].Value);
                                if (action != null)
                                {
                                    add(action);
                                }
                            }
                            base.next();
                            break;
                        }
                        rand -= curStage.Initiative[i].Probability;
                    }
                }
            }
            return false;
        }
        return true;
    }
}
