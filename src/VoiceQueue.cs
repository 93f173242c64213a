/*
 * Queues voice clips with a message and colour in three parallel queues that are always enqueued
 * and dequeued together. Update plays the next entry once the source is silent and any CompuType
 * is not busy. ImmediateAnnounce skips the queue and cuts in. Start must run before any Play call,
 * since the queues are created there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class VoiceQueue : MonoBehaviour {

    public GameObject targetCompuType;
    private Queue<AudioClip> voiceQueue;
    private Queue<string> stringQueue;
    private Queue<Color> colorQueue;
    private AudioSource source;
    private CompuType compuType;

    // Use this for initialization
    void Start () {
        if (targetCompuType != null) {
            compuType = targetCompuType.GetComponentInChildren<CompuType>();
        }
        source = GetComponent<AudioSource>();
        voiceQueue = new Queue<AudioClip>();
        stringQueue = new Queue<string>();
        colorQueue = new Queue<Color>();
    }

    // Used for overwriting in the middle of a previous message
    public void ImmediateAnnounce(AudioClip clip, string message, Color color) {
        source.clip = clip;
        source.Play();
        if (compuType != null) {
            compuType.SetMessage(message, color);
        }

    }

    void Update () {
        // With no CompuType, only the AudioSource being silent gates the next entry.
        var trigger = !source.isPlaying && voiceQueue.Count > 0 && (compuType == null || !compuType.busy);
        if (trigger){
            ImmediateAnnounce(voiceQueue.Dequeue(), stringQueue.Dequeue(), colorQueue.Dequeue());
        }
    }

    // Helper
    private void addElements(AudioClip clip, string message, Color color) {
        // Null becomes empty, and spaces become line breaks for display.
        message = (message == null) ? string.Empty : message.Replace(' ', '\n');
        // A message still waiting in the queue is not added twice; empty messages are never
        // de-duplicated.
        if (!string.IsNullOrEmpty(message) && stringQueue.Contains(message)) {
            return;
        }
        // The same clip already queued is skipped; null clips are allowed through.
        if (clip != null && voiceQueue.Contains(clip)) {
            return;
        }
        // All three are enqueued together so their dequeues stay aligned.
        voiceQueue.Enqueue(clip);
        stringQueue.Enqueue(message);
        colorQueue.Enqueue(color);
    }

    public void Play(AudioClip clip) {
        if (clip != null) {
            // Voice-only entries carry an empty message and a clear colour.
            addElements(clip, string.Empty, Color.clear);
        }
    }

    public void Play(AudioClip clip, string message, Color color) {
        addElements(clip, message, color);
    }

    public void Play(Response response) {
        if (response != null) {
            addElements(response.voice, response.message, response.color);
        }
    }

}
