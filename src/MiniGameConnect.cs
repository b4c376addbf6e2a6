/*
 * Runs a 7x7 grid game where each level places two main balls per pair, and the player drags from
 * one ball through adjacent cells, laying small balls and connectors, until reaching its partner.
 * Touch handlers turn screen positions into cells with ToCell and call StartPath, GoPath and
 * FinishPath in that order. These three share the drag state in pair, ball and way, which GoPath
 * moves forward one cell at a time and clears when a trail ends or breaks. The balls grid records
 * which sprite holds each cell, and the controller is told of success once every path is completed
 * on release.
 */
using System;
using UnityEngine;

public class MiniGameConnect : MonoBehaviour
{
    public GameController controller;
    public Transform parent;
    public GameObject ballPrefab;
    public GameObject ballSmallPrefab;
    public GameObject connectPrefab;
    
    private ConnectLevel level;
    /// <summary>
    /// Drag state: the cell, ball and path at the head of the trail being drawn; all three are null
    /// between drags and after a trail ends.
    /// </summary>
    private ConnectPair pair;
    private ConnectBallSprite ball;
    private ConnectPath way;
    /// <summary>
    /// One path per level pair, indexed like level.pairs; FinishPath reports success only when
    /// every entry is completed.
    /// </summary>
    private ConnectPath[] ways;
    private bool isFinished;
    private Vector2 size;

    /// <summary>
    /// Filled by RestartGame; StartPath and GoPath read the current and next cell from it, so the
    /// != check in GoPath compares entries of this same grid.
    /// </summary>
    private ConnectPair[,] cells = new ConnectPair[7, 7];
    /// <summary>
    /// Null marks an empty cell; holds both main and small balls, and Destroy clears an entry when
    /// a small ball goes.
    /// </summary>
    private ConnectBallSprite[,] balls = new ConnectBallSprite[7, 7];

    /// <summary>
    /// Cell pitch is 80 * 1.45 = 116 units. Placement, Center and ToCell must all share this value,
    /// or balls will drift away from the cells touches resolve to.
    /// </summary>
    private float mult = 1.45f;

    /// <summary>
    /// Grid (Manhattan) distance: (2,3) and (3,3) give 1, while a diagonal such as (2,3) and (3,4)
    /// gives 2, so GoPath ignores diagonal steps.
    /// </summary>
    int Distance(ConnectPair p1, ConnectPair p2)
    {
        return Mathf.Abs(p1.x1 - p2.x1) + Mathf.Abs(p1.y1 - p2.y1);
    }

    /// <summary>
    /// Midpoint of two cells in parent space, using the same formula as ball placement; cells x=2
    /// and x=3 give 2.5 * 116 = 290 before centering.
    /// </summary>
    Vector3 Center(ConnectPair p1, ConnectPair p2)
    {
        return new Vector3
        { 
            x = (p1.x1 + p2.x1) / 2.0f * 80.0f * mult - size.x / 2 + 75,
            y = size.y / 2 - (p1.y1 + p2.y1) / 2.0f * 80.0f * mult - 75, z = -1
        };
    }
    /// <summary>
    /// An empty cell leaves ball null, so GoPath does nothing until the next press lands on a ball.
    /// </summary>
    public void StartPath(Vector2 point)
    {
        if (isFinished)
        {
            return;
        }
        pair = cells[(int)point.x, (int)point.y];
        ball = balls[(int)point.x, (int)point.y];
        if (ball != null)
        {
            way = ball.way;
            way.StartMove(ball);
        }
    }

    /// <summary>
    /// Acts only when the touch enters a new cell exactly one step away; a fast drag that skips a
    /// cell is ignored, and the trail continues once the touch reaches a neighbour of the head.
    /// </summary>
    public void GoPath(Vector2 point)
    {
        if (isFinished)
        {
            return;
        }
        var newpair = cells[(int)point.x, (int)point.y];
        if (ball != null && newpair != pair)
        {
            int d = Distance(newpair, pair);
            if (d == 1)
            {
                var newball = balls[newpair.x1, newpair.y1];
                // Free cell: add a small ball with a connector that fades in over 0.25 s, append
                // it to the path and make it the new head.
                if (newball == null)
                {
                    SoundManager.PlayTouch();
                    GameObject ballObject = (GameObject)Instantiate(ballSmallPrefab);
                    ballObject.transform.parent = parent;
                    ballObject.transform.localPosition = new Vector3
                    { 
                        x = newpair.x1 * 80.0f * mult - size.x / 2 + 75,
                        y = size.y / 2 - newpair.y1 * 80.0f * mult - 75, z = -2
                    };
                    newball = ballObject.GetComponent<ConnectBallSprite>();
                    GameObject conn = (GameObject)Instantiate(connectPrefab);
                    conn.transform.parent = parent;
                    conn.transform.localPosition = Center(newpair, pair);
                    
                    // The connector is positioned in parent space first, then reparented so it is
                    // destroyed along with its small ball.
                    conn.transform.parent = newball.transform;

                    // A change in x means a horizontal step, so the connector turns 90 degrees;
                    // vertical steps keep the prefab's rotation.
                    if (newpair.x1 != pair.x1)
                    {
                        conn.transform.eulerAngles = new Vector3(0, 0, 90);
                    }
                    TweenAlpha.Set(conn, 0);
                    TweenAlpha tween = TweenAlpha.Create(conn);
                    tween.fromAlpha = 0;
                    tween.toAlpha = 1;
                    tween.duration = 0.25f;
                    tween.Play();
                    newball.connector = conn;
                    // The small ball takes the dragged path's index, which ties it to this path.
                    newball.Init(ball.index, newpair, this);
                    balls[newpair.x1, newpair.y1] = newball;
                    way.Go(newball);
                    ball = newball;
                    pair = newpair;
                    return;
                }

                // Cell owned by another path: that path's main ball stops the drag with no change,
                // while its small ball makes the other path clear so this trail takes the cell.
                if (newball.way != ball.way)
                {
                    if (newball.main)
                    {
                        ball = null;
                        pair = null;
                        way = null;
                        return;
                    }
                    SoundManager.PlayTouch();
                    newball.way.Clear();
                    GameObject ballObject = (GameObject)Instantiate(ballSmallPrefab);
                    ballObject.transform.parent = parent;
                    ballObject.transform.localPosition = new Vector3
                    {
                        x = newpair.x1 * 80.0f * mult - size.x / 2 + 75,
                        y = size.y / 2 - newpair.y1 * 80.0f * mult - 75, z = -2
                    };
                    newball = ballObject.GetComponent<ConnectBallSprite>();
                    GameObject conn = (GameObject)Instantiate(connectPrefab);
                    conn.transform.parent = parent;
                    conn.transform.localPosition = Center(newpair, pair);
                    conn.transform.parent = newball.transform;
                    if (newpair.x1 != pair.x1)
                    {
                        conn.transform.eulerAngles = new Vector3(0, 0, 90);
                    }
                    TweenAlpha.Set(conn, 0);
                    TweenAlpha tween = TweenAlpha.Create(conn);
                    tween.fromAlpha = 0;
                    tween.toAlpha = 1;
                    tween.duration = 0.25f;
                    tween.Play();
                    newball.connector = conn;
                    newball.Init(ball.index, newpair, this);
                    balls[newpair.x1, newpair.y1] = newball;
                    way.Go(newball);
                    ball = newball;
                    pair = newpair;
                    return;
                }

                // Same path: a main ball not yet in the path is the partner and completes it;
                // stepping back onto the trail or the start ball plays an error and clears the
                // whole path.
                if (newball.main && !way.Contains(newball))
                {
                    SoundManager.PlayFairyFinish();
                    GameObject conn = (GameObject)Instantiate(connectPrefab);
                    conn.transform.parent = parent;
                    conn.transform.localPosition = Center(newpair, pair);
                    conn.transform.parent = newball.transform;
                    if (newpair.x1 != pair.x1)
                    {
                        conn.transform.eulerAngles = new Vector3(0, 0, 90);
                    }
                    TweenAlpha.Set(conn, 0);
                    TweenAlpha tween = TweenAlpha.Create(conn);
                    tween.fromAlpha = 0;
                    tween.toAlpha = 1;
                    tween.duration = 0.25f;
                    tween.Play();
                    newball.connector = conn;
                    newball.Init(ball.index, newpair, this);
                    balls[newpair.x1, newpair.y1] = newball;
                    way.Go(newball);
                    // FinishPath reads this flag on release.
                    way.completed = true;
                    ball = null;
                    pair = null;
                    way = null;
                }
                else 
                {
                    SoundManager.PlayError();
                    way.Clear();
                    ball = null;
                    pair = null;
                    way = null;
                }
            }
        }
    }
    /// <summary>
    /// Always ends the drag; with every path completed, or with a level of zero pairs, success is
    /// reported at once.
    /// </summary>
    public void FinishPath(Vector2 point)
    {
        if (isFinished)
        {
            return;
        }
        ball = null;
        pair = null;
        way = null;
        for (int i = 0; i < ways.Length; i++)
        {
            if (!ways[i].completed)
            {
                return;
            }
        }
        controller.SuccessMiniGame();
    }

    /// <summary>
    /// Overloads Unity's Destroy, and the inner calls pass GameObjects, so they resolve to the
    /// engine method. Small balls leave the grid and are destroyed; main balls stay and only lose
    /// their connector.
    /// </summary>
    public void Destroy(ConnectBallSprite ball)
    {
        if (!ball.main)
        {
            balls[ball.pair.x1, ball.pair.y1] = null;
            Destroy(ball.gameObject);
        }
        else
        {
            if (ball.connector != null) 
            {
                Destroy(ball.connector.gameObject);
                ball.connector = null;
            }
        }
    }

    void Awake()
    {
        // The grid layout and ToCell both depend on size, which is read once here.
        size = collider.bounds.size;
    }

    public void RestartGame()
    {
        // Walks children from the last index down so removals do not shift the indices still to
        // visit.
        for (int i = transform.childCount - 1; i >= 0; --i)
        {
            Destroy(transform.GetChild(i).gameObject);
        }

        isFinished = false;
        level = ConnectLevel.GetRandomLevel();
        for (int i = 0; i < 7; i++)
        {
            for (int j = 0; j < 7; j++)
            {
                cells[i, j] = new ConnectPair(i, j);
            }
        }
        // Each level pair gives two main balls with the same index i at (x1,y1) and (x2,y2), and
        // ways[i] is set up from both.
        ways = new ConnectPath[level.Count];
        for (int i = 0; i < level.Count; ++i)
        {
            ways[i] = new ConnectPath(i, this);
            var pair = level.pairs[i];
            GameObject ballObject1 = (GameObject)Instantiate(ballPrefab);
            ballObject1.transform.parent = parent;
            ballObject1.transform.localPosition = new Vector3
            {
                x = pair.x1 * 80.0f * mult - size.x / 2 + 75,
                y = size.y / 2 - pair.y1 * 80.0f * mult - 75, z = -5
            };
            var ball1 = ballObject1.GetComponent<ConnectBallSprite>();
            ball1.InitAsMain(i, new ConnectPair(pair.x1, pair.y1));
            balls[pair.x1, pair.y1] = ball1;

            GameObject ballObject2 = (GameObject)Instantiate(ballPrefab);
            ballObject2.transform.parent = parent;
            ballObject2.transform.localPosition = new Vector3
            {
                x = pair.x2 * 80.0f * mult - size.x / 2 + 75,
                y = size.y / 2 - pair.y2 * 80.0f * mult - 75, z = -5
            };
            var ball2 = ballObject2.GetComponent<ConnectBallSprite>();
            ball2.InitAsMain(i, new ConnectPair(pair.x2, pair.y2));
            balls[pair.x2, pair.y2] = ball2;

            ways[i].Init(ball1, ball2);
        }
    }

    /// <summary>
    /// Removes the margins around a 2048x1200 screen, divides by the 116-unit pitch, flips y and
    /// clamps to 0..6. With size 812x812, x=1000 gives (-20 + 1000 - 618) / 116 = 3.12, so column
    /// 3, and y=600 gives 7 - (-60 + 600 - 194) / 116 = 4.02, so row 4.
    /// </summary>
    private Vector2 ToCell(Vector3 position)
    {
        position.x = -20 + position.x - (2048 - size.x) / 2;
        position.y = -60 + position.y - (1200 - size.y) / 2;
        Vector2 point;
        point = new Vector2();
        point.x = Mathf.Min(6, Mathf.Max((int)(position.x / (80.0f * mult)), 0));
        point.y = Mathf.Min(6, Mathf.Max((int)(7 - position.y / (80.0f * mult)), 0));
        Log.e("" + point.ToString());
        return point;
    }

    /// <summary>
    /// Each touch phase drives one drag step: down starts it, move extends it, up finishes it.
    /// </summary>
    private void OnTouchDown(Vector3 position)
    {
        StartPath(ToCell(position));
    }

    private void OnTouchMove(Vector3 position)
    {
        GoPath(ToCell(position));
    }

    private void OnTouchUp(Vector3 position)
    {
        FinishPath(ToCell(position));
    }
}
