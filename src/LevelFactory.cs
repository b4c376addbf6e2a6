/// <summary>
/// Holds the fixed starting patterns for a 5x5 lights-out grid. Its one static method calls off()
/// on all 25 cells of the grid it is given, then calls on() on the cells listed for the requested
/// level, so afterwards the on() cells are exactly that level's list. MiniGameLightsOut.RestartGame
/// passes its grid here after reading the level number from PlayerPrefs. The grid is only modified
/// here; it is never created or kept.
/// </summary>
public class LevelFactory
{
    /// <summary>
    /// Needs lamps indexable at [0..4, 0..4] with a Lamp in every cell. The levels are separate if
    /// statements rather than an else-if chain, but level is one int, so at most one block runs.
    /// Any level outside 1 to 52, including 0 or a negative number, leaves all 25 cells with only
    /// the off() call.
    /// </summary>
    public static void loadLevel(int level, Lamp[,] lamps)
    {

        // The reset has to come first because the level blocks only ever call on(); without it,
        // cells left on by an earlier level or by play would mix into the new pattern.
        for (int row = 0; row < 5; ++row)
        {
            for (int col = 0; col < 5; ++col)
            {
                lamps[row, col].off();
            }
        }


        // Level 1, 17 cells: an L of three in each corner, such as (0,0), (0,1), (1,0), and a plus
        // sign centred on (2,2).
        if (level == 1)
        {
            lamps[0, 0].on();
            lamps[0, 1].on();
            lamps[1, 0].on();

            lamps[0, 3].on();
            lamps[0, 4].on();
            lamps[1, 4].on();

            lamps[3, 0].on();
            lamps[4, 0].on();
            lamps[4, 1].on();

            lamps[4, 3].on();
            lamps[4, 4].on();
            lamps[3, 4].on();

            lamps[1, 2].on();
            
            lamps[2, 1].on();
            lamps[2, 2].on();
            lamps[2, 3].on();

            lamps[3, 2].on();
        }

        // Level 2, 14 cells, mirror-symmetric across column 2: columns 0 and 4 use rows 1, 3 and
        // 4, columns 1 and 3 use rows 0 to 2, and column 2 uses rows 3 and 4.
        if (level == 2)
        {
            lamps[1,0].on();
            
            lamps[3, 0].on();
            lamps[4, 0].on();
            
            lamps[0, 1].on();
            lamps[1, 1].on();
            lamps[2, 1].on();
            
            lamps[3, 2].on();
            lamps[4, 2].on();
            
            lamps[0, 3].on();
            lamps[1, 3].on();
            lamps[2, 3].on();
            
            lamps[1, 4].on();
            
            lamps[3, 4].on();
            lamps[4, 4].on();

        }

        // Level 3, 12 cells with no symmetry: both top corners, (1,0), (1,1), (1,3), (1,4), the
        // centre (2,2), then (3,0), (3,2) and row 4 at columns 0, 2 and 3.
        if (level == 3)
        {
            lamps[0, 0].on();
            lamps[0, 4].on();

            lamps[1, 0].on();
            lamps[1, 1].on();
            lamps[1, 3].on();
            lamps[1, 4].on();

            lamps[2, 2].on();

            lamps[3, 0].on();
            lamps[3, 2].on();
            
            lamps[4, 0].on();
            lamps[4, 2].on();
            lamps[4, 3].on();
        }
        
        // Level 4, 11 cells: rows 0 and 2 skip only column 2, row 1 stays empty, and (3,4), (4,0),
        // (4,1) break the symmetry.
        if (level == 4)
        {
            lamps[0, 0].on();
            lamps[0, 1].on();
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[2, 0].on();
            lamps[2, 1].on();
            lamps[2, 3].on();
            lamps[2, 4].on();

            lamps[3, 4].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
        }

        // Level 5, all 25 cells: every row from 0 to 4 gets all five columns, the largest count in
        // this method.
        if (level == 5)
        {
            lamps[0, 0].on();
            lamps[0, 1].on();
            lamps[0, 2].on();
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 0].on();
            lamps[1, 1].on();
            lamps[1, 2].on();
            lamps[1, 3].on();
            lamps[1, 4].on();

            lamps[2, 0].on();
            lamps[2, 1].on();
            lamps[2, 2].on();
            lamps[2, 3].on();
            lamps[2, 4].on();

            lamps[3, 0].on();
            lamps[3, 1].on();
            lamps[3, 2].on();
            lamps[3, 3].on();
            lamps[3, 4].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 2].on();
            lamps[4, 3].on();
            lamps[4, 4].on();

        }

        // Level 6, 8 cells: two 2x2 blocks, rows 0-1 by columns 3-4 and rows 3-4 by columns 0-1,
        // mirrored through the centre.
        if (level == 6)
        {
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 3].on();
            lamps[1, 4].on();

            lamps[3, 0].on();
            lamps[3, 1].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            
        }

        // Level 7, 11 cells: all of row 2 plus columns 1 to 3 of rows 1 and 3; rows 0 and 4 stay
        // off.
        if (level == 7)
        {
            lamps[1, 1].on();
            lamps[1, 2].on();
            lamps[1, 3].on();

            lamps[2, 0].on();
            lamps[2, 1].on();
            lamps[2, 2].on();
            lamps[2, 3].on();
            lamps[2, 4].on();

            lamps[3, 1].on();
            lamps[3, 2].on();
            lamps[3, 3].on();
        }

        // Level 8, 9 cells: the centre 3x3 block, rows 1 to 3 by columns 1 to 3, leaving the outer
        // ring off.
        if (level == 8)
        {
            lamps[1, 1].on();
            lamps[1, 2].on();
            lamps[1, 3].on();

            lamps[2, 1].on();
            lamps[2, 2].on();
            lamps[2, 3].on();

            lamps[3, 1].on();
            lamps[3, 2].on();
            lamps[3, 3].on();
            
        }

        // Level 9, 16 cells: a 2x2 block in each corner; row 2 and column 2 stay entirely off.
        if (level == 9)
        {
            lamps[0, 0].on();
            lamps[0, 1].on();
            lamps[1, 0].on();
            lamps[1, 1].on();

            lamps[0, 3].on();
            lamps[0, 4].on();
            lamps[1, 3].on();
            lamps[1, 4].on();

            lamps[3, 0].on();
            lamps[3, 1].on();
            lamps[3, 3].on();
            lamps[3, 4].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 3].on();
            lamps[4, 4].on();
        }

        // Level 10, 17 cells: an hourglass of full rows 0 and 4, columns 1 to 3 of rows 1 and 3,
        // and the centre (2,2).
        if (level == 10)
        {
            lamps[0, 0].on();
            lamps[0, 1].on();
            lamps[0, 2].on();
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 1].on();
            lamps[1, 2].on();
            lamps[1, 3].on();

            lamps[2, 2].on();

            lamps[3, 1].on();
            lamps[3, 2].on();
            lamps[3, 3].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 2].on();
            lamps[4, 3].on();
            lamps[4, 4].on();
        }

        // Level 11, 16 cells: only the outer ring, which is full rows 0 and 4 plus columns 0 and 4
        // of rows 1 to 3.
        if (level == 11)
        {
            lamps[0, 0].on();
            lamps[0, 1].on();
            lamps[0, 2].on();
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 0].on();
            lamps[1, 4].on();

            lamps[2, 0].on();
            lamps[2, 4].on();

            lamps[3, 0].on();
            lamps[3, 4].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 2].on();
            lamps[4, 3].on();
            lamps[4, 4].on();
        }

        // Level 12, 12 cells: a six-cell triangle in the top-right corner and its point mirror in
        // the bottom-left, where (r,c) maps to (4-r,4-c), e.g. (0,2) to (4,2).
        if (level == 12)
        {
            lamps[0, 2].on();
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 3].on();
            lamps[1, 4].on();

            lamps[2, 4].on();

            lamps[2, 0].on();
            lamps[3, 0].on();

            lamps[3, 1].on();
            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 2].on();
        }

        // Level 13, 9 cells: both diagonals, (i,i) and (i,4-i) for i from 0 to 4, sharing the
        // centre (2,2).
        if (level == 13)
        {
            lamps[0, 0].on();
            lamps[0, 4].on();

            lamps[1, 1].on();
            lamps[1, 3].on();

            lamps[2, 2].on();

            lamps[3, 1].on();
            lamps[3, 3].on();

            lamps[4, 0].on();
            lamps[4, 4].on();
        }

        // Level 14, 21 cells: full rows 0, 2 and 4, and columns 0, 2 and 4 of rows 1 and 3, so
        // only (1,1), (1,3), (3,1) and (3,3) stay off.
        if (level == 14)
        {
            lamps[0, 0].on();
            lamps[0, 1].on();
            lamps[0, 2].on();
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 0].on();
            lamps[1, 2].on();
            lamps[1, 4].on();

            lamps[2, 0].on();
            lamps[2, 1].on();
            lamps[2, 2].on();
            lamps[2, 3].on();
            lamps[2, 4].on();

            lamps[3, 0].on();
            lamps[3, 2].on();
            lamps[3, 4].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 2].on();
            lamps[4, 3].on();
            lamps[4, 4].on();

        }

        // Level 15, 18 cells: columns 0 to 3 of rows 1 to 3, all of row 4, and only (0,0) in row
        // 0.
        if (level == 15)
        {
            lamps[0, 0].on();

            lamps[1, 0].on();
            lamps[1, 1].on();
            lamps[1, 2].on();
            lamps[1, 3].on();

            lamps[2, 0].on();
            lamps[2, 1].on();
            lamps[2, 2].on();
            lamps[2, 3].on();

            lamps[3, 0].on();
            lamps[3, 1].on();
            lamps[3, 2].on();
            lamps[3, 3].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 2].on();
            lamps[4, 3].on();
            lamps[4, 4].on();

        }

        // Level 16, 24 cells: every cell except the centre (2,2), which is missing from row 2's
        // list.
        if (level == 16)
        {
            lamps[0, 0].on();
            lamps[0, 1].on();
            lamps[0, 2].on();
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 0].on();
            lamps[1, 1].on();
            lamps[1, 2].on();
            lamps[1, 3].on();
            lamps[1, 4].on();

            lamps[2, 0].on();
            lamps[2, 1].on();
            lamps[2, 3].on();
            lamps[2, 4].on();

            lamps[3, 0].on();
            lamps[3, 1].on();
            lamps[3, 2].on();
            lamps[3, 3].on();
            lamps[3, 4].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 2].on();
            lamps[4, 3].on();
            lamps[4, 4].on();
        }

        // Level 17, 11 cells: the two diagonals of level 13 plus the middles of rows 0 and 4,
        // (0,2) and (4,2).
        if (level == 17)
        {
            lamps[0, 0].on();
            lamps[0, 2].on();
            lamps[0, 4].on();

            lamps[1, 1].on();
            lamps[1, 3].on();

            lamps[2, 2].on();

            lamps[3, 1].on();
            lamps[3, 3].on();

            lamps[4, 0].on();
            lamps[4, 2].on();
            lamps[4, 4].on();
        }

        // Level 18, 16 cells: rows 0 and 1 use columns 0, 1, 2 and 4, rows 3 and 4 use columns 0,
        // 2, 3 and 4, and row 2 is empty.
        if (level == 18)
        {
            lamps[0, 0].on();
            lamps[0, 1].on();
            lamps[0, 2].on();
            lamps[0, 4].on();

            lamps[1, 0].on();
            lamps[1, 1].on();
            lamps[1, 2].on();
            lamps[1, 4].on();

            lamps[3, 0].on();
            lamps[3, 2].on();
            lamps[3, 3].on();
            lamps[3, 4].on();

            lamps[4, 0].on();
            lamps[4, 2].on();
            lamps[4, 3].on();
            lamps[4, 4].on();
        }

        // Level 19, 19 cells: every cell outside column 2 except (0,0), which gives 20 minus 1;
        // column 2 stays fully off.
        if (level == 19)
        {
            lamps[0, 1].on();
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 0].on();
            lamps[1, 1].on();
            lamps[1, 3].on();
            lamps[1, 4].on();
            
            lamps[2, 0].on();
            lamps[2, 1].on();
            lamps[2, 3].on();
            lamps[2, 4].on();

            lamps[3, 0].on();
            lamps[3, 1].on();
            lamps[3, 3].on();
            lamps[3, 4].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 3].on();
            lamps[4, 4].on();
        }

        // Level 20, 19 cells: all of row 4, columns 1 to 4 of row 0, columns 0 and 4 of row 1, and
        // rows 2 and 3 without column 2.
        if (level == 20)
        {
            lamps[0, 1].on();
            lamps[0, 2].on();
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 0].on();
            lamps[1, 4].on();

            lamps[2, 0].on();
            lamps[2, 1].on();
            lamps[2, 3].on();
            lamps[2, 4].on();

            lamps[3, 0].on();
            lamps[3, 1].on();
            lamps[3, 3].on();
            lamps[3, 4].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 2].on();
            lamps[4, 3].on();
            lamps[4, 4].on();
        }

        // Level 21, 15 cells: all of row 1, columns 1 to 4 of row 0, and columns 3 and 4 of rows 2
        // to 4.
        if (level == 21)
        {
            lamps[0, 1].on();
            lamps[0, 2].on();
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 0].on();
            lamps[1, 1].on();
            lamps[1, 2].on();
            lamps[1, 3].on();
            lamps[1, 4].on();

            lamps[2, 3].on();
            lamps[2, 4].on();

            lamps[3, 3].on();
            lamps[3, 4].on();

            lamps[4, 3].on();
            lamps[4, 4].on();
        }

        // Level 22, 17 cells: columns 0 to 2 in every row, which is 15 cells, plus the right-hand
        // corners (0,4) and (4,4).
        if (level == 22)
        {
            lamps[0, 0].on();
            lamps[0, 1].on();
            lamps[0, 2].on();

            lamps[1, 0].on();
            lamps[1, 1].on();
            lamps[1, 2].on();

            lamps[2, 0].on();
            lamps[2, 1].on();
            lamps[2, 2].on();

            lamps[3, 0].on();
            lamps[3, 1].on();
            lamps[3, 2].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 2].on();

            lamps[0, 4].on();
            lamps[4, 4].on();
        }

        if (level == 23)
        {
            lamps[0, 0].on();
            lamps[0, 1].on();
            lamps[0, 2].on();
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 2].on();

            lamps[2, 2].on();

            lamps[3, 2].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 2].on();
            lamps[4, 3].on();
            lamps[4, 4].on();
        }

        // Level 24, 6 cells, tied for the fewest: a 2x2 block at rows 1-2 and columns 1-2, plus
        // (3,2) and (3,3).
        if (level == 24)
        {
            lamps[1, 1].on();
            lamps[1, 2].on();

            lamps[2, 1].on();
            lamps[2, 2].on();

            lamps[3, 2].on();
            lamps[3, 3].on();
        }

        // Level 25, 11 cells: a stepped band from (0,3)-(0,4) through (1,2)-(1,4), (2,2) and
        // (3,0)-(3,2) down to (4,0)-(4,1).
        if (level == 25)
        {
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 2].on();
            lamps[1, 3].on();
            lamps[1, 4].on();

            lamps[2, 2].on();

            lamps[3, 0].on();
            lamps[3, 1].on();
            lamps[3, 2].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
        }

        // Level 26, 14 cells: columns 0 and 1 of rows 1 to 4, which is 8 cells, plus columns 3 and
        // 4 of rows 0, 1 and 4, which is 6.
        if (level == 26)
        {
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 0].on();
            lamps[1, 1].on();
            lamps[1, 3].on();
            lamps[1, 4].on();

            lamps[2, 0].on();
            lamps[2, 1].on();

            lamps[3, 0].on();
            lamps[3, 1].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 3].on();
            lamps[4, 4].on();
        }

        // Level 27, 13 cells: the four corners plus the same centre 3x3 block as level 8.
        if (level == 27)
        {
            lamps[0, 0].on();
            lamps[0, 4].on();

            lamps[1, 1].on();
            lamps[1, 2].on();
            lamps[1, 3].on();

            lamps[2, 1].on();
            lamps[2, 2].on();
            lamps[2, 3].on();

            lamps[3, 1].on();
            lamps[3, 2].on();
            lamps[3, 3].on();

            lamps[4, 0].on();
            lamps[4, 4].on();
        }

        // Level 28, 13 cells: a checkerboard of every cell whose row plus column is even, so (1,1)
        // and (2,4) are in but (1,2) is not.
        if (level == 28)
        {
            lamps[0, 0].on();
            lamps[0, 2].on();
            lamps[0, 4].on();

            lamps[1, 1].on();
            lamps[1, 3].on();


            lamps[2, 0].on();
            lamps[2, 2].on();
            lamps[2, 4].on();


            lamps[3, 1].on();
            lamps[3, 3].on();

            lamps[4, 0].on();
            lamps[4, 2].on();
            lamps[4, 4].on();
        }

        // Level 29, 11 cells with no symmetry; row 2 supplies the most, columns 1 to 4, and column
        // 0 has rows 1, 3 and 4.
        if (level == 29)
        {
            lamps[0, 2].on();

            lamps[1, 0].on();
            lamps[1, 3].on();

            lamps[2, 1].on();
            lamps[2, 2].on();
            lamps[2, 3].on();
            lamps[2, 4].on();


            lamps[3, 0].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 3].on();
        }

        // Level 30, 12 cells: the outline of the lower-right triangle, which is the anti-diagonal
        // (i,4-i) plus all of column 4 and row 4.
        if (level == 30)
        {
            lamps[0, 4].on();

            lamps[1, 3].on();
            lamps[1, 4].on();

            lamps[2, 2].on();
            lamps[2, 4].on();

            lamps[3, 1].on();
            lamps[3, 4].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 2].on();
            lamps[4, 3].on();
            lamps[4, 4].on();
        }

        // Level 31, 17 cells: full row 2, columns 0, 1, 3 and 4 of rows 0 and 3, columns 1 and 3
        // of row 1, and the corners (4,0) and (4,4).
        if (level == 31)
        {
            lamps[0, 0].on();
            lamps[0, 1].on();
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 1].on();
            lamps[1, 3].on();

            lamps[2, 0].on();
            lamps[2, 1].on();
            lamps[2, 2].on();
            lamps[2, 3].on();
            lamps[2, 4].on();

            lamps[3, 0].on();
            lamps[3, 1].on();
            lamps[3, 3].on();
            lamps[3, 4].on();

            lamps[4, 0].on();
            lamps[4, 4].on();
        }

        // Level 32, 13 cells: all of column 1, plus (0,2), (1,2), (1,4), (2,4), (3,0), and row 4
        // from column 0 to 3.
        if (level == 32)
        {
            lamps[0, 1].on();
            lamps[0, 2].on();

            lamps[1, 1].on();
            lamps[1, 2].on();
            lamps[1, 4].on();

            lamps[2, 1].on();
            lamps[2, 4].on();

            lamps[3, 0].on();
            lamps[3, 1].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 2].on();
            lamps[4, 3].on();
        }

        // Level 33, 14 cells: column 0 of rows 1 to 4, (0,4), row 1 up to column 2, row 2 from
        // column 2, row 3 up to column 3, and (4,3).
        if (level == 33)
        {
            lamps[0, 4].on();

            lamps[1, 0].on();
            lamps[1, 1].on();
            lamps[1, 2].on();

            lamps[2, 0].on();
            lamps[2, 2].on();
            lamps[2, 3].on();
            lamps[2, 4].on();

            lamps[3, 0].on();
            lamps[3, 1].on();
            lamps[3, 2].on();
            lamps[3, 3].on();

            lamps[4, 0].on();
            lamps[4, 3].on();
        }

        // Level 34, 13 cells with row 3 empty: row 0 skips only column 1, row 2 skips only column
        // 4, and there are (1,2), (1,4), (4,0), (4,1), (4,3).
        if (level == 34)
        {
            lamps[0, 0].on();
            lamps[0, 2].on();
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 2].on();
            lamps[1, 4].on();

            lamps[2, 0].on();
            lamps[2, 1].on();
            lamps[2, 2].on();
            lamps[2, 3].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 3].on();
        }

        // Level 35, 14 cells: row 0 without column 2, row 4 without column 4, and six cells
        // between, (1,1), (1,3), (1,4), (2,3), (3,0), (3,1).
        if (level == 35)
        {
            lamps[0, 0].on();
            lamps[0, 1].on();
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 1].on();
            lamps[1, 3].on();
            lamps[1, 4].on();

            lamps[2, 3].on();

            lamps[3, 0].on();
            lamps[3, 1].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 2].on();
            lamps[4, 3].on();
        }


        // Level 36, 15 cells: all of row 0, then (1,3), row 2 at columns 1, 3 and 4, row 3 without
        // column 3, and (4,0), (4,2).
        if (level == 36)
        {
            lamps[0, 0].on();
            lamps[0, 1].on();
            lamps[0, 2].on();
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 3].on();

            lamps[2, 1].on();
            lamps[2, 3].on();
            lamps[2, 4].on();

            lamps[3, 0].on();
            lamps[3, 1].on();
            lamps[3, 2].on();
            lamps[3, 4].on();

            lamps[4, 0].on();
            lamps[4, 2].on();
        }


        // Level 37, 12 cells: row 3 from column 1 to 4, (2,2), (1,0), (1,2), (1,3), the pair
        // (0,3), (0,4), and (4,0), (4,3).
        if (level == 37)
        {
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 0].on();
            lamps[1, 2].on();
            lamps[1, 3].on();

            lamps[2, 2].on();

            lamps[3, 1].on();
            lamps[3, 2].on();
            lamps[3, 3].on();
            lamps[3, 4].on();

            lamps[4, 0].on();
            lamps[4, 3].on();
        }

        // Level 38, 11 cells: row 1 at columns 2 to 4, row 2 at 0, 1 and 4, row 3 at 0 to 2, plus
        // (0,4) and (4,2).
        if (level == 38)
        {
            lamps[0, 4].on();

            lamps[1, 2].on();
            lamps[1, 3].on();
            lamps[1, 4].on();

            lamps[2, 0].on();
            lamps[2, 1].on();
            lamps[2, 4].on();

            lamps[3, 0].on();
            lamps[3, 1].on();
            lamps[3, 2].on();

            lamps[4, 2].on();
        }

        // Level 39, 15 cells: row 0 from column 2, row 1 without column 1, row 2 up to column 2,
        // (3,2), and row 4 without column 2.
        if (level == 39)
        {
            lamps[0, 2].on();
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 0].on();
            lamps[1, 2].on();
            lamps[1, 3].on();
            lamps[1, 4].on();

            lamps[2, 0].on();
            lamps[2, 1].on();
            lamps[2, 2].on();

            lamps[3, 2].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 3].on();
            lamps[4, 4].on();
        }

        // Level 40, 15 cells: row 0 from column 1, rows 1 and 2 at columns 2 to 4, row 3 at
        // columns 0 to 3, and (4,3).
        if (level == 40)
        {
            lamps[0, 1].on();
            lamps[0, 2].on();
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 2].on();
            lamps[1, 3].on();
            lamps[1, 4].on();

            lamps[2, 2].on();
            lamps[2, 3].on();
            lamps[2, 4].on();

            lamps[3, 0].on();
            lamps[3, 1].on();
            lamps[3, 2].on();
            lamps[3, 3].on();

            lamps[4, 3].on();
        }

        // Level 41, 15 cells: full rows 0 and 4, with (1,0), (2,1), (2,4), (3,3) and (3,4) between
        // them.
        if (level == 41)
        {
            lamps[0, 0].on();
            lamps[0, 1].on();
            lamps[0, 2].on();
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 0].on();

            lamps[2, 1].on();
            lamps[2, 4].on();

            lamps[3, 3].on();
            lamps[3, 4].on();
            
            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 2].on();
            lamps[4, 3].on();
            lamps[4, 4].on();
        }

        // Level 42, 12 cells: full row 0, (1,0), (2,2), row 3 at columns 1 to 3, and (4,1), (4,4).
        if (level == 42)
        {
            lamps[0, 0].on();
            lamps[0, 1].on();
            lamps[0, 2].on();
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 0].on();

            lamps[2, 2].on();

            lamps[3, 1].on();
            lamps[3, 2].on();
            lamps[3, 3].on();

            lamps[4, 1].on();
            lamps[4, 4].on();
        }

        // Level 43, 12 cells with row 0 empty: (1,1), row 2 without column 2, (3,1), (3,2) and
        // full row 4.
        if (level == 43)
        {
            lamps[1, 1].on();

            lamps[2, 0].on();
            lamps[2, 1].on();
            lamps[2, 3].on();
            lamps[2, 4].on();

            lamps[3, 1].on();
            lamps[3, 2].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 2].on();
            lamps[4, 3].on();
            lamps[4, 4].on();
        }

        // Level 44, 13 cells: columns 0 to 3 of rows 3 and 4, (2,1), (1,1), (1,2), and the
        // top-right pair (0,3), (0,4).
        if (level == 44)
        {
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 1].on();
            lamps[1, 2].on();

            lamps[2, 1].on();

            lamps[3, 0].on();
            lamps[3, 1].on();
            lamps[3, 2].on();
            lamps[3, 3].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 2].on();
            lamps[4, 3].on();
        }

        // Level 45, 11 cells with row 2 empty: (0,3), full row 1, (3,2), and row 4 at columns 0 to
        // 3.
        if (level == 45)
        {
            lamps[0, 3].on();

            lamps[1, 0].on();
            lamps[1, 1].on();
            lamps[1, 2].on();
            lamps[1, 3].on();
            lamps[1, 4].on();

            lamps[3, 2].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 2].on();
            lamps[4, 3].on();
        }

        // Level 46, 9 cells, none in columns 0 or 4: (0,1), (0,3), (1,3), (2,1), (2,3), (3,2), and
        // row 4 at columns 1 to 3.
        if (level == 46)
        {
            lamps[0, 1].on();
            lamps[0, 3].on();

            lamps[1, 3].on();

            lamps[2, 1].on();
            lamps[2, 3].on();

            lamps[3, 2].on();
            
            lamps[4, 1].on();
            lamps[4, 2].on();
            lamps[4, 3].on();
        }

        // Level 47, 6 cells, tied with level 24 for the fewest, with row 3 empty: (0,0), (0,3),
        // (1,4), (2,1), (4,0), (4,2).
        if (level == 47)
        {
            lamps[0, 0].on();
            lamps[0, 3].on();

            lamps[1, 4].on();

            lamps[2, 1].on();
            
            lamps[4, 0].on();
            lamps[4, 2].on();
        }

        // Level 48, 16 cells: full row 4, row 2 from column 1, and (0,0), (0,1), (0,4), (1,1),
        // (1,4), (3,1), (3,3).
        if (level == 48)
        {
            lamps[0, 0].on();
            lamps[0, 1].on();
            lamps[0, 4].on();
            
            lamps[1, 1].on();
            lamps[1, 4].on();
            
            lamps[2, 1].on();
            lamps[2, 2].on();
            lamps[2, 3].on();
            lamps[2, 4].on();
            
            lamps[3, 1].on();
            lamps[3, 3].on();
            
            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 2].on();
            lamps[4, 3].on();
            lamps[4, 4].on();
        }

        // Level 49, 14 cells: full row 0, row 4 without column 3, and (1,2), (2,1), (2,2), (3,2),
        // (3,3) between them.
        if (level == 49)
        {
            lamps[0, 0].on();
            lamps[0, 1].on();
            lamps[0, 2].on();
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 2].on();

            lamps[2, 1].on();
            lamps[2, 2].on();

            lamps[3, 2].on();
            lamps[3, 3].on();

            lamps[4, 0].on();
            lamps[4, 1].on();
            lamps[4, 2].on();
            lamps[4, 4].on();
        }

        // Level 50, 11 cells spread thin: three in row 0 and two in every other row, with
        // (2,3)-(2,4) the only side-by-side pair in a row.
        if (level == 50)
        {
            lamps[0, 0].on();
            lamps[0, 2].on();
            lamps[0, 4].on();

            lamps[1, 0].on();
            lamps[1, 2].on();

            lamps[2, 3].on();
            lamps[2, 4].on();

            lamps[3, 1].on();
            lamps[3, 3].on();

            lamps[4, 0].on();
            lamps[4, 3].on();
        }

        // Level 51, 12 cells: row 2 from column 1 to 4, and two cells in each other row, e.g.
        // (0,1), (0,3) and (4,1), (4,2).
        if (level == 51)
        {
            lamps[0, 1].on();
            lamps[0, 3].on();

            lamps[1, 0].on();
            lamps[1, 3].on();

            lamps[2, 1].on();
            lamps[2, 2].on();
            lamps[2, 3].on();
            lamps[2, 4].on();

            lamps[3, 0].on();
            lamps[3, 2].on();
            
            lamps[4, 1].on();
            lamps[4, 2].on();
        }

        // Level 52, 13 cells and the highest number handled: full row 0, (1,0), (1,1), (2,3),
        // (2,4), row 3 at columns 1 to 3, and (4,2).
        if (level == 52)
        {
            lamps[0, 0].on();
            lamps[0, 1].on();
            lamps[0, 2].on();
            lamps[0, 3].on();
            lamps[0, 4].on();

            lamps[1, 0].on();
            lamps[1, 1].on();

            lamps[2, 3].on();
            lamps[2, 4].on();

            lamps[3, 1].on();
            lamps[3, 2].on();
            lamps[3, 3].on();

            lamps[4, 2].on();
        }
    }
}
