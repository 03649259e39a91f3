// Stand-in for the NotificationCenter script, not the script itself: observers register for a name, and a post calls
// the method of that name on every live observer.
using System.Collections.Generic;
using UnityEngine;

public class NotificationCenter
{
    static NotificationCenter defaultCenter;
    readonly Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public static NotificationCenter DefaultCenter => defaultCenter ?? (defaultCenter = new NotificationCenter());

    public void AddObserver(Component observer, string name)
    {
        if (!observers.ContainsKey(name))
        {
            observers[name] = new List<Component>();
        }
        observers[name].Add(observer);
    }

    public void PostNotification(Component sender, string name)
    {
        if (observers.TryGetValue(name, out var named))
        {
            named.RemoveAll(observer => !observer);
            foreach (var observer in named.ToArray())
            {
                observer.gameObject.SendMessage(name);
            }
        }
    }
}
