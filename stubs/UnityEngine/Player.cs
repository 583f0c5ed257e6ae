// Stand-in for the Unity engine's player loop: it runs frames, hands on the native side's messages
// and calls the behaviours, as the player does on a phone.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Player
    {
        private static readonly Queue<string[]> messages = new Queue<string[]>();

        // A message from the native side arrives at the start of the next frame.
        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            messages.Enqueue(new[] { objectName, methodName, message });
        }

        // Runs frames of 1/30 s of real time; game time grows by that times Time.timeScale.
        public static void Run(float seconds)
        {
            for (int frame = (int)Math.Round(seconds * 30); frame > 0; frame--)
            {
                Time.deltaTime = Time.timeScale / 30f;
                Time.time += Time.deltaTime;
                for (int count = messages.Count; count > 0; count--)
                {
                    string[] message = messages.Dequeue();
                    GameObject.Find(message[0])?.SendMessage(message[1], message[2], SendMessageOptions.RequireReceiver);
                }
                MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
                foreach (MonoBehaviour behaviour in behaviours)
                {
                    if (behaviour.destroyed)
                    {
                        continue;
                    }
                    if (!behaviour.started)
                    {
                        behaviour.started = true;
                        behaviour.Call("Start", null);
                    }
                    behaviour.Call("Update", null);
                }
                foreach (MonoBehaviour behaviour in behaviours)
                {
                    if (!behaviour.destroyed)
                    {
                        behaviour.Step();
                    }
                }
            }
        }
    }
}
