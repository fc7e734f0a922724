/*
 * When the player enters this trigger before the raft is active, shows a build button if the
 * inventory holds at least four wood and a rope, otherwise a requirement message; CreateRaft
 * spends them and activates the raft.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RaftController : MonoBehaviour
{

    public Inventory inv;
    public GameObject raft, btnCreateRaft, msgRecRaft;
    void OnTriggerEnter2D (Collider2D coll2d)
    {
        if(coll2d.tag == "Player")
        {
            Check ();
        }
    }
    void Check ()
    {
        if(!raft.activeSelf)
        {
                if(inv.wood >= 4 && inv.rope == true )
                {
                    btnCreateRaft.SetActive (true);
                    msgRecRaft.SetActive (false);
                }
                else
                {
                    msgRecRaft.SetActive (true);
                }
        }
    }
    public void CreateRaft()
    {
        // Wood and rope are not rechecked here, so the stock is only verified by Check showing the
        // button.
        inv.wood -= 4;
        inv.rope = false;
        raft.SetActive (true);
        btnCreateRaft.SetActive (false);
    }
}
