/*
 * Plays a memory match game over cards[0] to cards[19]. Each MemorySprite flips itself when
 * touched and calls MiniGameMemoryTest.ActivateCard once its flip tween ends; ActivateCard keeps
 * the first and second face-up cards in card1 and card2. Cards with the same index form a pair and
 * play a scale pulse. Otherwise both flip back after a delay. Ten pairs end the game through
 * controller.SuccessMiniGame.
 */
using System.Collections.Generic;
using UnityEngine;

public class MemorySprite : MonoBehaviour
{

    public tk2dSprite icon;

    public int index;

    private MiniGameMemoryTest game;

    Vector3 from = new Vector3(0f, 0f, 0f);
    Vector3 to = new Vector3(0f, 180f, 0f);

    /// <summary>
    /// OnTouchDown clears forward and only OnReverseFinished sets it again, so a card ignores
    /// touches while it flips, while it is face up, and for good once it has been matched.
    /// </summary>
    bool forward = true;

    private float duration = 0.2f;

    public void Init(MiniGameMemoryTest game)
    {
        this.game = game;
    }

    public void OnTouchDown(Vector3 position)
    {
        if (forward)
        {
            forward = false;

            SoundManager.PlayClick();

            TweenRotation tween = Utils.GetRotation(gameObject);

            tween.Reset();
            tween.from = from;
            tween.to = to;
            tween.duration = duration;
            tween.Play(true);
            tween.callWhenFinished = "OnForwardFinished";
            tween.eventReceiver = gameObject;
        }
    }

    public void OnForwardFinished()
    {
        game.ActivateCard(this);
    }

    public void OnTouchMove(Vector3 position)
    {
    }

    public void OnTouchUp(Vector3 position)
    {
    }

    /// <summary>
    /// Delays the flip back by 0.5 seconds through Invoke by method name, so both wrong cards stay
    /// visible briefly; _Reverse must keep that exact name.
    /// </summary>
    public void Reverse()
    {

        Invoke("_Reverse", 0.5f);
    }

    public void _Reverse()
    {
        TweenRotation tween = Utils.GetRotation(gameObject);

        tween.Reset();
        tween.from = to;
        tween.to = from;
        tween.duration = duration;
        tween.Play(true);
        tween.callWhenFinished = "OnReverseFinished";
        tween.eventReceiver = gameObject;
    }

    public void OnReverseFinished()
    {
        forward = true;
    }

    /// <summary>
    /// Grows the card to scale 1.15 over 1 second. OnFinalAnimeFinished then shrinks it back to 1
    /// in 0.15 seconds and clears the callback, so the chain stops.
    /// </summary>
    public void FinalAnime()
    {
        TweenScale tween = Utils.GetScale(gameObject);

        tween.Reset();
        tween.from = transform.localScale;
        tween.to = new Vector3(1.15f, 1.15f, 1.15f);
        tween.duration = 1f;
        tween.method = UITweener.Method.EaseOut;
        tween.callWhenFinished = "OnFinalAnimeFinished";
        tween.eventReceiver = gameObject;
        tween.Play(true);
    }

    public void OnFinalAnimeFinished()
    {
        TweenScale tween = Utils.GetScale(gameObject);
        tween.Reset();
        tween.from = new Vector3(1.15f, 1.15f, 1.15f);
        tween.to = new Vector3(1f, 1f, 1f);
        tween.duration = 0.15f;
        tween.callWhenFinished = string.Empty;
        tween.eventReceiver = null;
        tween.Play(true);
    }

    public void SetSprite(string name)
    {
        icon.SetSprite(name);
    }
}


public class MiniGameMemoryTest : MonoBehaviour
{
    public GameController controller;

    private MemorySprite card1;
    private MemorySprite card2;

    public MemorySprite[] cards;

    private int completed_count;
    private bool isFinished;

    /// <summary>
    /// cardOrder is never shuffled, so card j always pairs with card j + 10. Only the pictures are
    /// random.
    /// </summary>
    List<int> cardOrder;
    List<int> pictures;

    void Awake()
    {
        cardOrder = new List<int>();
        for (int i = 0; i < 20; ++i)
        {
            cardOrder.Add(i);
        }

        pictures = new List<int>();
        for(int i=1; i <= 24; ++i)
        {
            pictures.Add(i);
        }

    }

    void Start()
    {
        isFinished = false;

        completed_count = 0;

        // Only pictures[0] to pictures[9] are used below, so each game shows 10 of the 24
        // pictures, each on two cards.
        Shuffle(pictures, RND.Range(1, 1000));

        for (int j = 0; j < 10; ++j)
        {
            // These locals hide the card1 and card2 fields, so setup leaves the selection that
            // ActivateCard uses empty.
            MemorySprite card1 = cards[cardOrder[j]];
            MemorySprite card2 = cards[cardOrder[j + 10]];

            card1.Init(this);
            card2.Init(this);

            card1.index = j;
            card2.index = j;

            // Pads the name to two digits: 7 becomes "07", while 12 stays "12".
            string spriteName =  pictures[j] > 9 ?  "" + pictures[j] : "0" + pictures[j] ;

            card1.SetSprite(spriteName);
            card2.SetSprite(spriteName);
        }
    }


    /// <summary>
    /// Fisher-Yates shuffle in place: for n from Count-1 down to 1, it swaps list[n] with list[k],
    /// where k is from 0 to n. A list with 0 or 1 items is unchanged, and the same seed gives the
    /// same order.
    /// </summary>
    public static void Shuffle(List<int> list, int seed)
    {
        System.Random rng = new System.Random(seed);

        int n = list.Count;

        while (n > 1)
        {
            n--;
            int k = rng.Next(n + 1);
            int value = list[k];
            list[k] = list[n];
            list[n] = value;
        }
    }


    public void ActivateCard(MemorySprite card)
    {
        if (isFinished)
        {
            return;
        }

        // card1 holds the first face-up card until a second one arrives; both fields are cleared
        // after every comparison, whatever the result.
        if (card1 == null)
        {
            card1 = card;
            return;
        }

        if (card2 == null)
        {
            card2 = card;
            
            // Pairs share index j from Start. Matched cards never get Reverse, so they stay face
            // up.
            if (card1.index == card2.index)
            {
                completed_count += 1;
                card1.FinalAnime();
                card2.FinalAnime();

                if (completed_count >= 10)
                {
                    isFinished = true;
                    controller.SuccessMiniGame();
                }
            }
            else
            {
                SoundManager.PlayError();

                card1.Reverse();
                card2.Reverse();
            }

            card1 = null;
            card2 = null;
        }
    }
}
