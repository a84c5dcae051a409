/*
 * Runs a talking NPC. While no model panel is open, Update turns the NPC toward a hero within 3
 * units and marks the hero as near. Releasing the atk key in that range starts a conversation: the
 * camera locks onto the NPC, both characters face each other and NpcPanel opens. One second later,
 * talkFinish resets the talk animations and gives the camera back to the hero. init sets up the
 * animator and a box collider, and creates the title banner half a second later.
 */
using UnityEngine;
using System.Collections;
using Schemas;

public class NpcController : BaseController {
    public NpcConfigNpc npc_data;
    public GameObject titleBannerPanel;
    /// <summary>
    /// While true, the facing code in Update is skipped so the talk pose is not overwritten;
    /// talkFinish clears it.
    /// </summary>
    protected bool isInTalking = false;
    /// <summary>
    /// True while the hero is within this NPC's range. Update clears near_npc only on the frame
    /// this turns false.
    /// </summary>
    protected bool isNear = false;

    // Use this for initialization
    void Start()
    {
    }

    private void talkFinish()
    {
        animator.SetBool("l_ready", false);
        animator.SetBool("r_ready", false);
        animator.SetBool("talk_l_1", false);
        animator.SetBool("talk_r_1", false);
        // The camera follows the hero again, undoing the lock onto the NPC made when the talk
        // started.
        GameObject.Find("CameraObject").GetComponent<LockTransform>().locked_trans = Game.hero.transform;
        isInTalking = false;
    }

    /// <summary>
    /// If a second animator layer exists, its weight is raised to 1 for the one-second l_ready pose
    /// and set back to 0 afterwards.
    /// </summary>
    private IEnumerator actionAttack()
    {
        if (animator.layerCount > 1)
        {
            animator.SetLayerWeight(1, 1f);
        }
        animator.SetBool("l_ready", true);
        yield return new WaitForSeconds(1f);
        animator.SetBool("l_ready", false);
        if (animator.layerCount > 1)
        {
            animator.SetLayerWeight(1, 0f);
        }
    }

    public void attack()
    {
        StartCoroutine("actionAttack");
    }

    // Update is called once per frame
    void Update()
    {
        if (!UIManager.getInstance().hasModelPanel())
        {
            // The hero counts as near within 3 units; near_npc is reset only once the hero moves
            // out of this NPC's range, so a far NPC leaves another NPC's flag alone.
            if (Vector3.Distance(transform.position, Game.hero.transform.position) < 3f)
            {
                (Game.heroController as PlayerController).near_npc = true;
                isNear = true;

                if (!isInTalking)
                {
                    // An NPC left of the hero (smaller x) sets l_r, and one to the hero's right
                    // sets r_l. The GetBool check writes the flags only when the direction
                    // changes.
                    if (transform.position.x < Game.hero.transform.position.x)
                    {
                        if (!animator.GetBool("l_r"))
                        {
                            animator.SetBool("l_r", true);
                            animator.SetBool("r_l", false);
                        }
                    }
                    else
                    {
                        if (!animator.GetBool("r_l"))
                        {
                            animator.SetBool("r_l", true);
                            animator.SetBool("l_r", false);
                        }
                    }
                }


                if (RocketPad.getInstance().isKeyUp("atk"))
                {
                    GameObject.Find("CameraObject").GetComponent<LockTransform>().locked_trans = transform;
                    // Model 402 uses its talk_l_1 and talk_r_1 animations, while other models use
                    // r_ready and l_ready.
                    if (npc_data.Model == 402)
                    {
                        animator.SetBool("l_r", false);
                        animator.SetBool("r_l", false);
                        if (transform.position.x > Game.hero.transform.position.x)
                        {
                            // The hero is turned only when needed to face the NPC. An NPC on the
                            // right requires a hero that is not facing left, and the mirror case
                            // applies below.
                            if (Game.heroController.left)
                                Game.heroController.turn();
                            animator.SetBool("talk_l_1", true);
                        }
                        else
                        {
                            if (!Game.heroController.left)
                                Game.heroController.turn();
                            animator.SetBool("talk_r_1", true);
                        }

                    }
                    else
                    {
                        if (transform.position.x > Game.hero.transform.position.x)
                        {
                            if (Game.heroController.left)
                                Game.heroController.turn();
                            animator.SetBool("r_ready", true);
                        }
                        else
                        {
                            if (!Game.heroController.left)
                                Game.heroController.turn();
                            animator.SetBool("l_ready", true);
                        }
                    }
                    
                    isInTalking = true;
                    NpcPanel.npc = npc_data;
                    NpcPanel.owner = transform;
                    UIManager.getInstance().activePanel("NpcPanel", true);
                    // talkFinish runs one second after the panel opens, whether or not the panel
                    // is still showing.
                    Invoke("talkFinish", 1f);
                }
            }
            else if (isNear)
            {
                (Game.heroController as PlayerController).near_npc = false;
                isNear = false;
            }
        }
    }

    private void action()
    {
        PanelBase.addChildGameObject(HUDPanel.instance.transform, "panel/NpcTitleBanner", "NpcTitleBanner", 
            delegate(string name, Object res)
            {
                titleBannerPanel = res as GameObject;
                TitleBannerPanel tbp = titleBannerPanel.AddComponent<TitleBannerPanel>();
                tbp.owner = transform;
                tbp.title = "";
                // The height comes from the BoxCollider added in init, so the banner sits 3 units
                // up.
                tbp.height = GetComponent<BoxCollider>().size.y;
                tbp.npc_controller = this;
                tbp.enable();
            }
        );
    }

    public override void init()
    {
        animator = transform.Find("body").GetComponent<Animator>();
        // A 1.5 by 3 by 1 box centred at y 1.5 spans local y 0 to 3.
        BoxCollider box = gameObject.AddComponent<BoxCollider>();
        box.size = new Vector3(1.5f, 3f, 1f);
        box.center = new Vector3(0, 1.5f, 1);
        // Banner creation waits half a second after init.
        Invoke("action", 0.5f);
    }
}
