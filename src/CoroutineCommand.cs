/*
 * Base for commands: subclasses supply the Execute coroutine, which StartExecute runs on this
 * component.
 */
using System.Collections;
using UnityEngine;

public abstract class CoroutineCommand : MonoBehaviour
{
    protected abstract IEnumerator Execute();

    protected void StartExecute()
    {
        StartCoroutine(Execute());
    }
}
