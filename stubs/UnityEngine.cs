// Stand-in for the Unity engine.
using System.Collections;

namespace UnityEngine;

public record WaitForSeconds(float seconds);

public record Coroutine(IEnumerator routine)
{
    public float wait;
}

public static class Debug
{
    public static void LogError(object message) => System.Console.WriteLine(message);
}

public class MonoBehaviour
{
    private System.Collections.Generic.List<Coroutine> _coroutines = new();

    public Coroutine StartCoroutine(IEnumerator routine)
    {
        _coroutines.Add(new Coroutine(routine));
        return _coroutines[^1];
    }

    public void StopCoroutine(Coroutine coroutine) => _coroutines.Remove(coroutine);

    public void Frame(float seconds)
    {
        foreach (Coroutine coroutine in _coroutines)
        {
            if ((coroutine.wait -= seconds) <= 0 && coroutine.routine.MoveNext())
                coroutine.wait = ((WaitForSeconds)coroutine.routine.Current).seconds;
        }
    }
}
