/*
 * Opens the parent list's expense dialog for each ID dropped on this object.
 */
using UnityEngine;

public class ExpensesDropLink : MonoBehaviour {


    private void Start()
    {
        GetComponent<DropReceive>().OnDropped += OpenInput;
    }

    void OpenInput(int id)
    {
        GetComponentInParent<ExpensesListHandler>().OpenExpenseCreateDialog(id);
    }
}
