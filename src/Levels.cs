/*
 * Holds the data and path bookkeeping for a board on which pairs of points are joined.
 * ConnectLevel groups fixed ConnectPair lists parsed from text, and GetRandomLevel hands one out.
 * ConnectPath keeps an ordered tail of ConnectBallSprite objects between two end balls. StartMove
 * and Go grow the tail, while Cut and Clear shrink it and pass each removed ball to
 * MiniGameConnect.Destroy. ConnectPathSprite only carries a used flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

        /// <summary>
        /// One board layout: the pair list plus its length.
        /// </summary>
        public class ConnectLevel
        {
            public ConnectPair[] pairs;
            /// <summary>
            /// Copied from pairs.Length once, in the constructor, so assigning a new array to pairs
            /// later leaves Count unchanged.
            /// </summary>
            public int Count;

            public ConnectLevel( ConnectPair[] pairs )
            {
                this.pairs = pairs;
                // pairs must not be null, since its Length is read here and a null array throws
                // NullReferenceException.
                this.Count = pairs.Length;
            }

            /// <summary>
            /// Built once by the static initializer the first time ConnectLevel is used, and shared
            /// by every caller. Each string is parsed by ConnectPair(string) at that moment, so a
            /// malformed entry surfaces as a TypeInitializationException on first access.
            /// </summary>
            public static ConnectLevel[] LEVELS = new ConnectLevel[]
            {
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("6 5 5 1"),
                    new ConnectPair("6 0 1 0"),
                    new ConnectPair("6 6 2 2"),
		            new ConnectPair("3 2 0 5"),
		            new ConnectPair("0 0 3 5"),
		            new ConnectPair("3 4 1 1")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("4 6 4 4"),
                    new ConnectPair("5 5 1 5"),
                    new ConnectPair("5 6 5 3"),
                    new ConnectPair("1 0 6 3"),
                    new ConnectPair("1 2 5 0"),
                    new ConnectPair("2 2 6 0")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("0 5 4 0"),
                    new ConnectPair("3 1 0 6"),
                    new ConnectPair("2 2 6 0"),
                    new ConnectPair("2 5 6 1"),
                    new ConnectPair("6 3 4 5"),
                    new ConnectPair("2 6 5 5")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("3 5 1 3"),
                    new ConnectPair("0 6 0 2"),
                    new ConnectPair("2 5 0 0"),
                    new ConnectPair("1 0 5 2"),
                    new ConnectPair("2 1 6 3"),
                    new ConnectPair("5 1 5 5")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("2 6 0 3"),
                    new ConnectPair("1 0 5 0"),
                    new ConnectPair("3 1 6 0"),
                    new ConnectPair("0 0 6 3"),
                    new ConnectPair("1 5 0 2"),
                    new ConnectPair("5 5 1 4")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("5 6 6 2"),
                    new ConnectPair("2 5 6 0"),
                    new ConnectPair("5 0 3 5"),
                    new ConnectPair("2 4 0 0"),
                    new ConnectPair("1 1 0 6"),
                    new ConnectPair("2 1 1 6")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("6 4 5 1"),
                    new ConnectPair("4 2 6 0"),
                    new ConnectPair("5 2 6 6"),
                    new ConnectPair("1 4 5 6"),
                    new ConnectPair("1 1 0 6"),
                    new ConnectPair("0 3 2 5")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("5 5 3 0"),
                    new ConnectPair("6 6 4 4"),
                    new ConnectPair("5 4 2 6"),
                    new ConnectPair("0 6 4 2"),
                    new ConnectPair("5 2 0 3"),
                    new ConnectPair("0 5 1 1")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("2 5 0 3"),
                    new ConnectPair("1 1 1 5"),
                    new ConnectPair("6 4 0 2"),
                    new ConnectPair("6 0 4 5"),
                    new ConnectPair("4 4 4 1"),
                    new ConnectPair("4 2 3 0")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("6 5 2 0"),
                    new ConnectPair("6 6 3 1"),
                    new ConnectPair("0 4 0 0"),
                    new ConnectPair("1 0 3 6"),
                    new ConnectPair("1 2 1 6"),
                    new ConnectPair("0 6 2 4")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("2 4 4 6"),
                    new ConnectPair("0 2 1 5"),
                    new ConnectPair("4 3 0 0"),
                    new ConnectPair("5 4 1 0"),
                    new ConnectPair("4 4 6 6"),
                    new ConnectPair("3 0 6 5")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("2 2 1 0"),
                    new ConnectPair("1 1 4 1"),
                    new ConnectPair("1 4 3 1"),
                    new ConnectPair("2 5 0 6"),
                    new ConnectPair("6 4 6 0"),
                    new ConnectPair("5 5 6 1")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("4 4 6 2"),
                    new ConnectPair("6 4 5 1"),
                    new ConnectPair("5 4 2 5"),
                    new ConnectPair("6 5 1 6"),
                    new ConnectPair("1 2 0 6"),
                    new ConnectPair("1 1 0 4")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("5 0 1 1"),
                    new ConnectPair("0 0 0 5"),
                    new ConnectPair("0 6 3 1"),
                    new ConnectPair("2 3 6 0"),
                    new ConnectPair("4 3 5 2"),
                    new ConnectPair("3 5 5 3")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("5 3 6 6"),
                    new ConnectPair("6 5 3 6"),
                    new ConnectPair("6 0 3 3"),
                    new ConnectPair("5 0 0 2"),
                    new ConnectPair("2 1 3 4"),
                    new ConnectPair("2 2 1 5")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("0 3 3 0"),
                    new ConnectPair("2 1 6 0"),
                    new ConnectPair("2 6 1 1"),
                    new ConnectPair("2 2 1 5"),
                    new ConnectPair("5 4 6 1"),
                    new ConnectPair("6 2 5 5")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("0 2 2 0"),
                    new ConnectPair("6 3 4 4"),
                    new ConnectPair("5 5 3 3"),
                    new ConnectPair("3 0 2 2"),
                    new ConnectPair("5 1 0 5"),
                    new ConnectPair("0 3 2 5")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("5 6 6 2"),
                    new ConnectPair("0 6 6 1"),
                    new ConnectPair("0 3 6 0"),
                    new ConnectPair("0 0 2 4"),
                    new ConnectPair("1 1 3 3"),
                    new ConnectPair("1 0 3 2")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("2 6 0 3"),
                    new ConnectPair("1 0 6 1"),
                    new ConnectPair("0 0 6 5"),
                    new ConnectPair("6 6 3 6"),
                    new ConnectPair("3 3 4 6"),
                    new ConnectPair("0 2 1 5")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("2 1 4 1"),
                    new ConnectPair("6 4 3 1"),
                    new ConnectPair("0 4 0 0"),
                    new ConnectPair("1 5 0 1"),
                    new ConnectPair("4 5 5 0"),
                    new ConnectPair("4 4 5 1")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("6 1 4 1"),
                    new ConnectPair("5 1 6 5"),
                    new ConnectPair("6 6 1 0"),
                    new ConnectPair("0 0 3 3"),
                    new ConnectPair("1 2 0 6"),
                    new ConnectPair("3 5 0 2")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("6 0 2 1"),
                    new ConnectPair("1 0 0 3"),
                    new ConnectPair("1 1 5 1"),
                    new ConnectPair("6 1 4 6"),
                    new ConnectPair("5 2 5 5"),
                    new ConnectPair("5 3 1 5")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("6 1 4 1"),
                    new ConnectPair("5 6 5 1"),
                    new ConnectPair("3 5 0 0"),
                    new ConnectPair("4 5 0 6"),
                    new ConnectPair("5 5 2 4"),
                    new ConnectPair("4 4 2 1")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("2 3 0 1"),
                    new ConnectPair("1 1 0 6"),
                    new ConnectPair("1 3 3 5"),
                    new ConnectPair("2 5 6 5"),
                    new ConnectPair("5 5 4 2"),
                    new ConnectPair("3 3 4 1")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("0 0 4 0"),
                    new ConnectPair("1 3 1 1"),
                    new ConnectPair("1 2 6 0"),
                    new ConnectPair("0 4 6 1"),
                    new ConnectPair("1 6 3 4"),
                    new ConnectPair("0 6 5 4")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("0 3 2 0"),
                    new ConnectPair("1 2 4 0"),
                    new ConnectPair("2 2 6 0"),
                    new ConnectPair("6 1 4 6"),
                    new ConnectPair("5 2 5 5"),
                    new ConnectPair("5 4 1 5")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("6 1 4 1"),
                    new ConnectPair("5 1 6 5"),
                    new ConnectPair("6 6 1 0"),
                    new ConnectPair("3 3 0 0"),
                    new ConnectPair("0 6 0 2"),
                    new ConnectPair("3 5 0 3")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("0 0 4 0"),
                    new ConnectPair("0 4 1 1"),
                    new ConnectPair("2 1 1 5"),
                    new ConnectPair("4 1 0 5"),
                    new ConnectPair("6 4 6 0"),
                    new ConnectPair("4 5 6 1")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("6 2 4 1"),
                    new ConnectPair("0 2 5 1"),
                    new ConnectPair("2 1 0 3"),
                    new ConnectPair("2 2 1 6"),
                    new ConnectPair("4 4 1 5"),
                    new ConnectPair("5 4 3 3")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("6 1 3 1"),
                    new ConnectPair("4 6 4 1"),
                    new ConnectPair("1 6 5 3"),
                    new ConnectPair("0 6 4 2"),
                    new ConnectPair("1 4 2 2"),
                    new ConnectPair("3 2 1 1")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("5 6 6 2"),
                    new ConnectPair("2 5 6 0"),
                    new ConnectPair("5 0 0 0"),
                    new ConnectPair("3 5 4 1"),
                    new ConnectPair("0 2 1 5"),
                    new ConnectPair("1 6 2 2")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("0 0 4 1"),
                    new ConnectPair("4 0 6 3"),
                    new ConnectPair("0 3 5 1"),
                    new ConnectPair("6 5 1 2"),
                    new ConnectPair("6 6 2 6"),
                    new ConnectPair("4 6 1 5")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("0 2 2 0"),
                    new ConnectPair("1 1 5 0"),
                    new ConnectPair("0 5 6 0"),
                    new ConnectPair("4 4 0 6"),
                    new ConnectPair("5 3 3 4"),
                    new ConnectPair("2 5 5 2")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("0 0 4 0"),
                    new ConnectPair("0 4 1 1"),
                    new ConnectPair("2 1 0 6"),
                    new ConnectPair("4 1 1 6"),
                    new ConnectPair("6 4 6 0"),
                    new ConnectPair("4 5 6 1")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("0 3 2 0"),
                    new ConnectPair("1 2 4 0"),
                    new ConnectPair("2 2 6 0"),
                    new ConnectPair("6 1 4 6"),
                    new ConnectPair("5 2 4 5"),
                    new ConnectPair("5 5 1 5")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("2 0 5 1"),
                    new ConnectPair("2 1 6 0"),
                    new ConnectPair("0 3 1 0"),
                    new ConnectPair("1 1 4 6"),
                    new ConnectPair("5 4 2 3"),
                    new ConnectPair("4 4 1 5")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("6 0 5 5"),
                    new ConnectPair("6 2 4 6"),
                    new ConnectPair("5 0 1 6"),
                    new ConnectPair("3 3 0 6"),
                    new ConnectPair("0 4 0 1"),
                    new ConnectPair("0 3 2 1")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("1 0 5 1"),
                    new ConnectPair("0 0 5 2"),
                    new ConnectPair("6 0 5 3"),
                    new ConnectPair("0 2 6 5"),
                    new ConnectPair("6 6 1 6"),
                    new ConnectPair("4 6 1 4")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("0 0 4 0"),
                    new ConnectPair("0 4 1 1"),
                    new ConnectPair("0 6 3 1"),
                    new ConnectPair("1 6 4 1"),
                    new ConnectPair("6 5 6 0"),
                    new ConnectPair("4 5 6 1")
                }),
                new ConnectLevel( new ConnectPair[] 
                {
                    new ConnectPair("0 6 6 4"),
                    new ConnectPair("6 6 2 6"),
                    new ConnectPair("6 2 0 5"),
                    new ConnectPair("3 3 6 1"),
                    new ConnectPair("1 0 6 0"),
                    new ConnectPair("1 2 3 0")
                })
            };

            public static ConnectLevel GetRandomLevel()
            {
                // Returns the shared ConnectLevel object itself, so changes made to its pairs
                // carry over to later picks of the same level.
                return LEVELS[RND.Range(0, LEVELS.Length - 1)];
            }
        }

        /// <summary>
        /// Two grid points, (x1, y1) and (x2, y2), either parsed together from text or started with
        /// only the first point set.
        /// </summary>
        public class ConnectPair
        {
            public int x1,y1;
            public int x2,y2;

            public ConnectPair(string str)
            {
                // Splits on single spaces, so the string must hold at least four numbers separated
                // by exactly one space. Fewer parts throw IndexOutOfRangeException, doubled spaces
                // leave an empty part that fails to convert, and extra parts are ignored.
                string[] values = str.Split(' ');
                // Convert.ToUInt16 throws on negative, non-numeric or out-of-range text, so text
                // pairs hold only values from 0 to 65535, widened here into int fields.
                this.x1 = Convert.ToUInt16(values[0]);
                this.y1 = Convert.ToUInt16(values[1]);
                this.x2 = Convert.ToUInt16(values[2]);
                this.y2 = Convert.ToUInt16(values[3]);
                
            }

            /// <summary>
            /// Sets only the first point; the second is marked with -1, a value the text
            /// constructor can never produce.
            /// </summary>
            public ConnectPair(int x1, int y1)
            {
                this.x1 = x1;
                this.y1 = y1;
                this.x2 = -1;
                this.y2 = -1;
            }

            /// <summary>
            /// Named toString rather than overriding ToString, so it must be called explicitly;
            /// string concatenation and Debug.Log use object.ToString. The pair "6 5 5 1" prints as
            /// [6,5] -&gt; [5,1].
            /// </summary>
            public string toString()
            {
                return "[" + this.x1 + "," + this.y1 + "] -> [" + this.x2 + "," + this.y2 + "]";
            }
        }

        /// <summary>
        /// The chain of balls drawn for one pair, its two end balls, and whether it is complete.
        /// </summary>
        public class ConnectPath
        {
            /// <summary>
            /// Cut and Clear reset this to false; nothing in this class sets it to true.
            /// </summary>
            public bool completed = false;
            public int index;
            /// <summary>
            /// Ordered by when balls were added, so Cut trims from the most recently added ball
            /// backwards.
            /// </summary>
            public List<ConnectBallSprite> tail = new List<ConnectBallSprite>();

            public ConnectBallSprite ball1, ball2;

            /// <summary>
            /// Supplies Destroy for balls removed by Cut and Clear.
            /// </summary>
            private MiniGameConnect game;

            public ConnectPath(int index, MiniGameConnect game)
            {
                this.index = index;
                this.game = game;
            }

            /// <summary>
            /// Points each end ball's way field at this path, so a ball can find the path it
            /// belongs to.
            /// </summary>
            public void Init(ConnectBallSprite ball1, ConnectBallSprite ball2)
            {
                this.ball1 = ball1;
                this.ball2 = ball2;
                this.ball1.way = this;
                this.ball2.way = this;
            }

            public void StartMove(ConnectBallSprite ball)
            {
                // Starting from a non-main ball trims the tail back to that ball; starting from a
                // main ball empties the tail. With tail [A, B, C, D] and B not main, C and D are
                // destroyed, leaving [A, B].
                if (!ball.main)
                    this.Cut(ball);
                else
                    this.Clear();

                // A ball that Cut kept in the tail is not added a second time.
                if (!this.tail.Contains(ball))
                    this.tail.Add(ball);
            }

            public void Go(ConnectBallSprite ball)
            {
                // Appends without a duplicate check, so callers add each ball once; way then
                // points the ball at this path.
                this.tail.Add(ball);
                ball.way = this;
            }

            /// <summary>
            /// Removes and destroys balls from the end back to this ball, keeping the ball itself;
            /// if the ball is not in the tail, the whole tail is destroyed. A cut path lacks its
            /// second end, so it is no longer complete.
            /// </summary>
            public void Cut(ConnectBallSprite ball)
            {
                completed = false;
                // Walks from the end so RemoveAt(i) shifts only slots that have already been
                // visited. With tail [A, B, C], Cut(B) removes C at i = 2, finds B at i = 1 and
                // returns, leaving [A, B].
                for (int i = this.tail.Count - 1; i >= 0; i--)
                {
                    if (this.tail[i] != ball)
                    {
                        this.game.Destroy(this.tail[i]);
                        this.tail.RemoveAt(i);
                    }
                    else
                        return;
                }
            }

            public void Clear()
            {
                completed = false;
                // Each ball is passed to game.Destroy before the list is emptied, so the loop
                // never changes the list it is walking.
                for (int i = 0; i < this.tail.Count; i++)
                {
                    this.game.Destroy(this.tail[i]);
                }
                this.tail.Clear();
            }

            public bool Contains(ConnectBallSprite ball)
            {
                // Checks the tail only, so an end ball counts only once it has been added to the
                // tail.
                return tail.Contains(ball);
            }
        }

        /// <summary>
        /// A MonoBehaviour holding only a flag, with no logic of its own.
        /// </summary>
        public class ConnectPathSprite :MonoBehaviour
        {
            public bool used = false;
        }
