using UnityEngine;
using UnityEngine.UI;

public class DebugScript : MonoBehaviour
{
    public ExpensesDBScriptable MyDB;

    // Start is called before the first frame update
    void Start()
    {
        // Needs a Text component on the same object and at least one element in MyDB.
        GetComponent<Text>().text = MyDB.ElementName(0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
