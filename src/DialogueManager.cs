/*
 * Runs one conversation at a time as a singleton. StartConversation shows the dialogue panel and
 * calls ReadNext, and each ReadNext call shows the next line. For that line it switches the
 * speaker animation and nameplate, types the text one character at a time and plays a numbered
 * voiceover clip. Past the last line, ReadNext calls EndConversation, which brings back the refuel
 * panel and picks the next conversation. VoiceoverLine keeps counting across conversations, so
 * clip numbers continue from one conversation into the next.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class DialogueManager : MonoBehaviour
{
    /// <summary>
    /// This is the name of the scene object whose AudioSource holds the current line's clip. It
    /// starts at 1 and grows by one for each line read.
    /// </summary>
    public int VoiceoverLine = 1;
    public string CurrentLine = "";
    public float TypewriterSpeed = 0.05f;
    public TextMeshProUGUI dialogue;
    public TextMeshProUGUI navButtonText;
    public GameObject PlayerNameplate;
    public GameObject ClerkNameplate;
    public TextMeshProUGUI ClerkName;
    public GameObject DialoguePanel;
    private int currentIndex = 0;
    private Conversation currentConvo;
    public static DialogueManager instance;
    public List<Conversation> Conversations;
    public int CurrentConvoNumber = 0;
    public GameObject PanelRefuel;
    public Animator ConvoAnim;
    public Animator PlayerAnim;
    public Animator ClerkAnim;

    private void Awake()
    {
        // The first instance claims the static slot, and any later copy destroys its whole
        // GameObject.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(this.gameObject);
            return;
        }
    }

    public static void StartConversation(Conversation convo)
    {
        instance.DialoguePanel.SetActive(true);
        instance.PanelRefuel.SetActive(false);
        instance.currentIndex = 0;
        instance.currentConvo = convo;
        instance.dialogue.text = "";
        instance.navButtonText.text = "CONTINUE";
        instance.ReadNext();
    }

    public void ReadNext()
    {
        // With three lines, GetLength is 2, so the call after the third line sees index 3 and ends
        // the conversation.
        if (currentIndex > currentConvo.GetLength())
        {
            currentIndex = 0;
            EndConversation();
            return;
        }

        if (currentConvo.GetLineByIndex(currentIndex).speaker.IsPlayer)
        {
            SetSpeakerPlayer();
        }
        else
        {
            SetSpeakerClerk();
        }

        // Stopping by name works because the coroutine is also started by name. It keeps an
        // earlier, half-typed line from appending characters to the new one.
        StopCoroutine("PlayText");
        dialogue.text = "";
        CurrentLine = currentConvo.GetLineByIndex(currentIndex).dialogue;
        StartCoroutine("PlayText");

        // Stops the previous clip, numbered one below, unless this line opens the conversation.
        if (!currentConvo.GetLineByIndex(currentIndex).IsFirstLine)
        {
            GameObject.Find((VoiceoverLine-1).ToString()).GetComponent<AudioSource>().Stop();
        }

        GameObject.Find(VoiceoverLine.ToString()).GetComponent<AudioSource>().Play();

        if (currentConvo.GetLineByIndex(currentIndex).IsWallaceIntroduction)
        {
            ClerkName.text = "WALLACE";
        }

        currentIndex++;
        VoiceoverLine++;
    }

    public void SetSpeakerPlayer()
    {
        ConvoAnim.SetBool("IsPlayerSpeaking", true);
        PlayerAnim.SetBool("IsPlayerFocus", true);
        ClerkAnim.SetBool("IsClerkFocus", false);

        ClerkNameplate.SetActive(false);
        PlayerNameplate.SetActive(true);
    }

    public void SetSpeakerClerk()
    {
        ConvoAnim.SetBool("IsPlayerSpeaking", false);
        PlayerAnim.SetBool("IsPlayerFocus", false);
        ClerkAnim.SetBool("IsClerkFocus", true);

        PlayerNameplate.SetActive(false);
        ClerkNameplate.SetActive(true);
    }

    public void EndConversation()
    {
        PlayerAnim.SetBool("IsPlayerFocus", false);
        ClerkAnim.SetBool("IsClerkFocus", false);
        DialoguePanel.SetActive(false);
        PanelRefuel.SetActive(true);
        // Advances to the next conversation for the following gas station visit; after the last
        // one, later visits tell it again, so its voiceover clips are counted from its first line.
        if (CurrentConvoNumber < Conversations.Count - 1)
        {
            CurrentConvoNumber += 1;
        }
        else
        {
            // With a three-line final conversation, GetLength is 2, so VoiceoverLine drops by 3,
            // for example from 13 back to 10.
            VoiceoverLine -= currentConvo.GetLength() + 1;
        }

    }

    /// <summary>
    /// At the default 0.05 seconds per character, a 40-character line takes about two seconds to
    /// type.
    /// </summary>
    IEnumerator PlayText()
    {
        foreach (char c in CurrentLine)
        {
            dialogue.text += c;
            yield return new WaitForSeconds(TypewriterSpeed);
        }
    }
}
