/*
 * Relays tween callbacks to C# events. Each public On method raises the matching event, with a
 * plain variant and an object-parameter variant for start, update and complete. Subscribers attach
 * with += and receive the calls in subscription order.
 */
using UnityEngine;


public class SEITweenCallbackTarget : MonoBehaviour
{

    // Delegaty pro callback funkce
    public delegate void OnStartDelegate();

    /// <summary>
    /// The WithParams delegates get the caller's object as passed. Casting it back to its real type
    /// is left to each subscriber.
    /// </summary>
    public delegate void OnStartWithParamsDelegate(object onStartParams);

    public delegate void OnUpdateDelegate();

    public delegate void OnUpdateWithParamsDelegate(object onUpdateParams);

    public delegate void OnCompleteDelegate();

    public delegate void OnCompleteWithParamsDelegate(object onCompleteParams);

    public event OnStartDelegate OnStartHandler;

    public event OnUpdateDelegate OnUpdateHandler;

    public event OnCompleteDelegate OnCompleteHandler;

    public event OnStartWithParamsDelegate OnStartWithParamsHandler;

    public event OnUpdateWithParamsDelegate OnUpdateWithParamsHandler;

    public event OnCompleteWithParamsDelegate OnCompleteWithParamsHandler;


    public void OnStart()
    {

        // An event with no subscribers is null, and calling it would throw NullReferenceException.
        // The same check guards every raising method.
        if (OnStartHandler != null)
        {
            OnStartHandler();
        }
    }

    public void OnStartWithParams(object onStartParams)
    {

        if (OnStartWithParamsHandler != null)
        {
            // Invoke behaves the same as the direct calls in the other methods. If one subscriber
            // throws, the subscribers after it are not called.
            OnStartWithParamsHandler.Invoke(onStartParams);
        }
    }


    public void OnUpdate()
    {

        if (OnUpdateHandler != null)
        {
            OnUpdateHandler();
        }
    }

    public void OnUpdateWithParams(object onUpdateParams)
    {

        if (OnUpdateWithParamsHandler != null)
        {
            OnUpdateWithParamsHandler(onUpdateParams);
        }
    }


    public void OnComplete()
    {

        if (OnCompleteHandler != null)
        {
            OnCompleteHandler();
        }
    }

    public void OnCompleteWithParams(object onCompleteParams)
    {

        if (OnCompleteWithParamsHandler != null)
        {
            OnCompleteWithParamsHandler(onCompleteParams);
        }
    }
}
