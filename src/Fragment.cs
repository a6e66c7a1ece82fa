/*
 * Fragment prepares each of its Preparable components and invokes one callback after every one of
 * them has reported completion. It counts the reports in nPrepared.
 */
using UnityEngine;
using Pixelplacement;

public class Fragment : DisplayObject
{
    public Preparable[] preparables;
    private int nPrepared;

    public void Prepare(System.Action onPrepared)
    {
        // With no preparables, no completion would ever arrive, so the callback runs at once.
        if(preparables.Length == 0) {
            onPrepared();
            return;
        }
        // The count is reset here, so a repeated Prepare counts from zero.
        nPrepared = 0;
        foreach (Preparable preparable in preparables) {
            preparable.Prepare(() => {
                Debug.Log("Prepared: " + preparable.name);
                OnSinglePrepared(onPrepared);
            });
        }

    }

    public void Prepare()
    {
        Prepare(() => { });
    }

    private void OnSinglePrepared(System.Action onAllPrepared)
    {
        nPrepared += 1;
        // The callback runs when the count equals the array length. With three preparables, it
        // runs on the third report.
        if (nPrepared == preparables.Length) {
            onAllPrepared();
        } 
    }

}
