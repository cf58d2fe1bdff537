/*
 * Event bus created on first use, mapping event names to Action<object> delegates, either for all
 * listeners or kept per GameObject. Adding a handler joins it to the delegate stored for that
 * name, or creates the entry. Posting calls the joined delegate with one argument and does nothing
 * for an unknown name. Removing takes the handler out and deletes the entry once no handler is
 * left. For a GameObject, its table is also dropped once it has no names left.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class EventManager
{
    private static EventManager instance;
    public Dictionary<string, Action<object>> eventDic;
    public Dictionary<GameObject, Dictionary<string, Action<object>>> eventObjDic;

    private EventManager() 
    {
        eventDic = new Dictionary<string, Action<object>>();
        eventObjDic = new Dictionary<GameObject, Dictionary<string, Action<object>>>();
    }
    public static EventManager Instance
    {
        get 
        {
            // The private constructor stops outside creation, so this getter makes the only
            // instance.
            if (instance==null)
            {
                instance = new EventManager();
            }
            return instance;
        }
    }

    public void AddEvent(string eventName,Action<object> action)
    {
        if (eventDic.ContainsKey(eventName))
        {
            // Adding the same handler twice makes it run twice per post, and it then needs two
            // removals.
            eventDic[eventName] += action;
        }
        else
        {
            eventDic.Add(eventName,action);
        }
    }

    public void PostEvent(string eventName,object arg=null)
    {
        if (eventDic.ContainsKey(eventName))
        {
            // Handlers run in the order they were added. An exception thrown by one stops the ones
            // after it and reaches the caller.
            eventDic[eventName](arg);
        }
    }
    public void RemoveEvent(string eventName, Action<object> action)
    {
        if (eventDic.ContainsKey(eventName))
        {
            eventDic[eventName] -= action;
            // Taking out the last handler leaves a null delegate. Removing the key keeps PostEvent
            // from calling null.
            if (eventDic[eventName]==null)
            {
                eventDic.Remove(eventName);
            }
        }
    }
    public void AddEvent(GameObject obj, string eventName,Action<object> action)
    {
        if (eventObjDic.ContainsKey(obj))
        {
            // This local hides the field of the same name; it is the name table for this one
            // object.
            var eventDic = eventObjDic[obj];
            if (eventDic.ContainsKey(eventName))
            {
                eventDic[eventName] += action;
            }
            else
            {
                eventDic.Add(eventName, action);
            }
        }
        else
        {
            Dictionary<string, Action<object>> newDic = new Dictionary<string, Action<object>>();
            newDic.Add(eventName, action);
            eventObjDic.Add(obj, newDic);
        }
    }

    public void RemoveEvent(GameObject obj,string eventName, Action<object> action)
    {
        if (eventObjDic.ContainsKey(obj))
        {
            var eventDic = eventObjDic[obj];
            if (eventDic.ContainsKey(eventName))
            {
                eventDic[eventName] -= action;
                if (eventDic[eventName]==null)
                {
                    eventDic.Remove(eventName);
                    // This is checked only after a name is removed, so an object's entry lasts as
                    // long as it has at least one name.
                    if (eventObjDic[obj].Count<=0)
                    {
                        eventObjDic.Remove(obj);
                    }
                }
            }
        }
    }

    public void PostEvent(GameObject obj,string eventName, object arg = null)
    {
        if (eventObjDic.ContainsKey(obj))
        {
            var eventDic = eventObjDic[obj];
            if (eventDic.ContainsKey(eventName))
            {
                eventDic[eventName](arg);
            }
        }
    }

}
