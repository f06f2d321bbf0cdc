/*
 * On start, if quest slot 0 holds code 0, it plays the completion effects, adds 100 power capped
 * at 999, gives slot 0's reward item and sets the slot to -1 so it pays only once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class quest11 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (staticScript.questList[0] == 0)
        {
            Instantiate(Resources.Load("object/AudioComplete"), transform);
            Instantiate(Resources.Load("object/eff/TextComplete"), GameObject.Find("Canvas").transform);
            staticScript.communicatePower += 100;
            if (staticScript.communicatePower > 999) { staticScript.communicatePower = 999; }
            staticScript.itemsBelongings[staticScript.questReward[0]] += 1;
            staticScript.questList[0] = -1;
            return;
        }

    }

}
