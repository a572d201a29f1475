/*
 * Converts a game record in SGF text into one HGNX line and hands it to FrmMain.
 * BuildHGNXFromSGFFile reads the file, resets the position table, finds move, drop, pass and done
 * entries with one regular expression, and reads the header through GetGameInfo. Each entry's
 * piece name goes through GetPieceIndex and GetDropFlag. BuildMove turns the target text into a
 * cell relative to an already placed piece, and MakeMove records that cell in the shared pieces
 * table and in the queen fields. CalculateResult reads that final table, so it must run after
 * every move has been applied.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace Reviewer
{
    /// <summary>
    /// Holds per-game state in fields, so one instance converts one file at a time, and InitPieces
    /// must run before any moves are replayed.
    /// </summary>
    public class HGNXHelper
    {
        #region Object's Methods

        #region Private

        /// <summary>
        /// Matches of the move pattern for the current file, in text order; a match's position in
        /// this collection decides colour for names without a colour letter.
        /// </summary>
        private MatchCollection mc;
        /// <summary>
        /// One row per piece, holding x and y. GetPieceIndex maps white pieces to rows 0-13 and
        /// black pieces to rows 14-27, with the queens at 0 and 14.
        /// </summary>
        private int[,] pieces = new int[28, 2];

        /// <summary>
        /// Header values for the output line, filled by GetGameInfo and CalculateResult and joined
        /// at the end of BuildHGNXFromSGFFile.
        /// </summary>
        private string _type = "";
        private string _wp = "";
        private string _bp = "";
        private string _wt = "";
        private string _bt = "";
        private string _id = "";
        private string _result = "";

        /// <summary>
        /// Last known queen cells, set by MakeMove and read by CalculateResult. InitPieces sets them
        /// to 0 for each game, and they stay 0 until a queen is moved.
        /// </summary>
        private int WQ_X;
        private int WQ_Y;
        private int BQ_X;
        private int BQ_Y;

        /// <summary>
        /// Build HGNX From SGF file
        /// </summary>
        /// <param name="fileName">SGF file name</param>
        /// <returns>HGNX</returns>
        private string BuildHGNXFromSGFFile(string fileName)
        {
            string strReturn = "";

            StreamReader fileReader = new StreamReader(fileName);
            strReturn = fileReader.ReadToEnd();
            fileReader.Close();

            // init pieces, set all elements to -999
            InitPieces();

            // Removing carriage returns lets the "\n" in the pattern match files with either CRLF
            // or LF line ends.
            string sgf = strReturn.Replace("\r", "");

            // There are four alternatives: a drop (piece in group 1, target in group 2), a move
            // (piece in group 3, target in group 4), a pass (group 5), and a bare "done". The
            // first three only match when a later line holds a "done" entry. A move's piece name
            // is limited to one or two characters, while a drop allows up to three.
            string pattern =
             @"P.\[.{1,3} p?dropb (.{1,3}) [A-Z] \d{1,2} (.*)]\n.*P.\[.{1,3} done]|P.\[.{1,3} move [A-Z] (.{1,2}) [A-Z] \d{1,2} (.*)]\n.*P.\[.{1,3} done]|P.\[.{1,3} (pass)]\n.*P.\[.{1,3} done]|P.\[.{1,3} done]";
            
            // Every match, including a bare "done" or a name GetPieceIndex rejects, takes up one
            // position here, and that position feeds the parity test.
            mc = Regex.Matches(sgf, pattern, RegexOptions.IgnoreCase);

            // Throws if the text has fewer than two id entries or fewer than two time entries.
            GetGameInfo(sgf, fileName);

            string strHGNX = "";
            for (int i = 0; i < mc.Count; i++)
            {
                // Only one alternative matches per entry, so at most one of these group sets is
                // non-empty.
                if (mc[i].Groups[1].Value != "")
                {
                    // The match position i is passed as the side, so an unprefixed name gets white
                    // on even positions and black on odd ones.
                    int pIndex = GetPieceIndex(mc[i].Groups[1].Value, i);
                    // An unknown piece name adds no token and leaves the table unchanged.
                    if (pIndex != -1)
                    {
                        // Each token is "index,fromX,fromY,toX,toY,drop". If BuildMove does not
                        // recognise the target, the token is only the index and a comma.
                        strHGNX = strHGNX + pIndex + "," + BuildMove(pIndex, mc[i].Groups[2].Value, GetDropFlag(mc[i].Groups[1].Value)) + " ";
                    }
                }
                else if (mc[i].Groups[3].Value != "")
                {
                    int pIndex = GetPieceIndex(mc[i].Groups[3].Value, i);
                    if (pIndex != -1)
                    {
                        strHGNX = strHGNX + pIndex + "," + BuildMove(pIndex, mc[i].Groups[4].Value, GetDropFlag(mc[i].Groups[3].Value)) + " ";
                    }
                }
                else if (mc[i].Groups[5].Value == "pass")
                {
                    // BuildMove gives the whole pass token, piece index included.
                    strHGNX = strHGNX + BuildMove(-1, mc[i].Groups[5].Value, 0) + " ";
                }
            }
            // calculate result
            _result = CalculateResult(sgf);

            // The fields are separated by single spaces, so an empty header value leaves two
            // spaces in a row.
            strReturn = _id + " " + _type + " " + _wp + " " + _bp + " " + _result + " " + _wt + " " + _bt + " " + strHGNX;
            // remove empty special character in the end
            strReturn = strReturn.TrimEnd();
            return strReturn;

        }

        /// <summary>
        /// Check if have pieces at coordination
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private bool HavePieceAtPos(int x, int y)
        {
            // Any piece of either colour counts, including the first piece placed at (0,0).
            for (int i = 0; i < 28; i++)
            {
                // Matches only the exact cell; a stack of pieces counts once.
                if (pieces[i, 0] == x && pieces[i, 1] == y)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Calculate result of the game
        /// </summary>
        /// <param name="sgf">sgf text</param>
        /// <returns></returns>
        private string CalculateResult(string sgf)
        {
            // This pattern is case-sensitive, unlike the move pattern, and only the first resign
            // entry is used.
            string pattern = @"P(.)\[\d{1,3} resign\]";
            Match m = Regex.Match(sgf, pattern);
            if (m.Success)
            {
                // The captured character is the player digit after "P". A resignation by P0 gives
                // "0-1"; any other digit gives "1-0".
                return m.Groups[1].Value == "0" ? "0-1" : "1-0";
            }
            else
            {
                bool bFlag = false;
                bool wFlag = false;
                // The six neighbours are the cells two steps apart on x with the same y, and the
                // four cells one step apart on both x and y. With the white queen at (2,0), the
                // checked cells are (4,0), (0,0), (1,-1), (3,-1), (1,1) and (3,1).
                if (HavePieceAtPos(WQ_X + 2, WQ_Y) && HavePieceAtPos(WQ_X - 2, WQ_Y)
                    && HavePieceAtPos(WQ_X - 1, WQ_Y - 1) && HavePieceAtPos(WQ_X + 1, WQ_Y - 1)
                    && HavePieceAtPos(WQ_X - 1, WQ_Y + 1) && HavePieceAtPos(WQ_X + 1, WQ_Y + 1))
                {
                    wFlag = true;
                }

                if (HavePieceAtPos(BQ_X + 2, BQ_Y) && HavePieceAtPos(BQ_X - 2, BQ_Y)
                    && HavePieceAtPos(BQ_X - 1, BQ_Y - 1) && HavePieceAtPos(BQ_X + 1, BQ_Y - 1)
                    && HavePieceAtPos(BQ_X - 1, BQ_Y + 1) && HavePieceAtPos(BQ_X + 1, BQ_Y + 1))
                {
                    bFlag = true;
                }
                // Both queens surrounded, or neither, gives a draw. Only the black queen
                // surrounded gives "1-0", and only the white queen surrounded gives "0-1".
                if (wFlag && bFlag)
                {
                    return "1/2-1/2";
                }
                else
                {
                    if (bFlag)
                    {
                        return "1-0";
                    }
                    else if (wFlag)
                    {
                        return "0-1";
                    }
                    else
                        return "1/2-1/2";
                }
            }
        }


        /// <summary>
        /// Init pieces, set all elements to -999
        /// </summary>
        private void InitPieces()
        {
            // The queen cells are reset here as well, so a second file does not reuse the last
            // game's queens.
            WQ_X = WQ_Y = BQ_X = BQ_Y = 0;
            for (int i = 0; i < 28; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    pieces[i, j] = Constants.PIECES_POS_STACK;
                }
            }
        }

        /// <summary>
        /// Get Game Type, Players, Timing
        /// </summary>
        /// <param name="sgf"></param>
        /// <returns></returns>
        private void GetGameInfo(string sgf, string fileName)
        {
            string pattern = @"SU\[(.*)]";

            // If there is no SU entry, the failed match gives an empty group value, so _type
            // becomes "".
            Match m = Regex.Match(sgf, pattern);
            _type = m.Groups[1].Value;

            pattern = @"P.\[id ""(.*)""]";
            // This local mc hides the field, so the move matches stored by BuildHGNXFromSGFFile
            // are not affected. The first id entry is taken as white and the second as black.
            MatchCollection mc = Regex.Matches(sgf, pattern, RegexOptions.IgnoreCase);
            _wp = mc[0].Groups[1].Value;
            _bp = mc[1].Groups[1].Value;

            // The time text stops at the last " ]" on its line, and the first two entries go to
            // white and black.
            pattern = @"P.\[time (.*) ]";
            mc = Regex.Matches(sgf, pattern, RegexOptions.IgnoreCase);
            _wt = mc[0].Groups[1].Value;
            _bt = mc[1].Groups[1].Value;

            // Keeps the part after the last backslash or slash and removes ".sgf", so games\g12.sgf
            // gives g12. The removal is case-sensitive.
            _id = fileName.Substring(fileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1).Replace(".sgf", "");

        }
        
        /// <summary>
        /// Get Pice Index
        /// </summary>
        /// <param name="name"></param>
        /// <param name="side"></param>
        /// <returns></returns>
        private int GetPieceIndex(string name, int side)
        {
            // Only unprefixed names use this parity; names that start with w or b fix the colour
            // themselves.
            bool isWhite = (side % 2 == 0);
            // Lowering the case lets SGF names such as "wA1" or "bQ" match these cases.
            switch (name.ToLower())
            {
                case "wq": return 0;
                case "bq": return 14;
                case "q": return isWhite ? 0 : 14;
                case "wa3": return 1;
                case "ba3": return 15;
                case "a3": return isWhite ? 1 : 15;
                case "wa2": return 2;
                case "ba2": return 16;
                case "a2": return isWhite ? 2 : 16;
                case "wa1": return 3;
                case "ba1": return 17;
                case "a1": return isWhite ? 3 : 17;
                case "wg3": return 4;
                case "bg3": return 18;
                case "g3": return isWhite ? 4 : 18;
                case "wg2": return 5;
                case "bg2": return 19;
                case "g2": return isWhite ? 5 : 19;
                case "wg1": return 6;
                case "bg1": return 20;
                case "g1": return isWhite ? 6 : 20;
                case "wb2": return 7;
                case "bb2": return 21;
                case "b2": return isWhite ? 7 : 21;
                case "wb1": return 8;
                case "bb1": return 22;
                case "b1": return isWhite ? 8 : 22;
                case "ws2": return 9;
                case "bs2": return 23;
                case "s2": return isWhite ? 9 : 23;
                case "ws1": return 10;
                case "bs1": return 24;
                case "s1": return isWhite ? 10 : 24;
                case "wm1": return 11;
                case "bm1": return 25;
                case "m1": return isWhite ? 11 : 25;
                case "wl1": return 12;
                case "bl1": return 26;
                case "l1": return isWhite ? 12 : 26;
                case "wp": return 13;
                case "bp": return 27;
                case "p": return isWhite ? 13 : 27;
                default: return -1;
            }
        }

        /// <summary>
        /// Returns 1 for names that carry a w or b colour letter and 0 for bare or unknown names,
        /// so the drop flag follows how the name was written.
        /// </summary>
        private int GetDropFlag(string name)
        {
            switch (name.ToLower())
            {
                case "wq":
                case "bq":
                case "wa2":
                case "ba2":
                case "wa3":
                case "ba3":
                case "wa1":
                case "ba1":
                case "wg3":
                case "bg3":
                case "wg2":
                case "bg2":
                case "wg1":
                case "bg1":
                case "wb2":
                case "bb2":
                case "wb1":
                case "bb1":
                case "ws2":
                case "bs2":
                case "ws1":
                case "bs1":
                case "wm1":
                case "bm1":
                case "wl1":
                case "bl1":
                case "wp":
                case "bp":
                    return 1;
                case "q":
                case "a3":
                case "a2":
                case "a1":
                case "g3":
                case "g2":
                case "g1":
                case "b2":
                case "b1":
                case "s2":
                case "s1":
                case "m1":
                case "l1":
                case "p":
                    return 0;
                default: return 0;
            }
        }


        /// <summary>
        /// Build move for drag with drop flag
        /// </summary>
        /// <param name="index">piece index</param>
        /// <param name="move">move in sgf</param>
        /// <param name="drop">drop falg</param>
        /// <returns></returns>
        private string BuildMove(int index, string move, int drop)
        {
            // Each target form names a reference piece and a direction: a leading "-" means two x
            // steps left, a trailing "-" two steps right, and the slashes and backslashes mean
            // diagonal cells one step on both axes. A bare name means the reference piece's own
            // cell.
            string refName = "";
            int side = 0;
            int refIndex = -1;
            int toX = -1;
            int toY = -1;

            // "." is the first piece of the game, placed at (0,0) with drop 0.
            if (move == ".")    // first placement
            {
                return MakeMove(index, 0, 0, 0);
            }
            else if (move.StartsWith(@"\"))  // \wa1
            {
                // The index offsets assume two backslash characters before the colour letter, so
                // the colour is at position 2 and the name starts at position 3.
                refName = move.Substring(3);

                // The side value only chooses colour through the parity test in GetPieceIndex.
                side = move.Substring(2, 1) == "w" ? Constants.SIDE_WHITE : Constants.SIDE_BLACK;

                refIndex = GetPieceIndex(refName, side);

                // An unknown reference name gives refIndex -1, which throws here. An unplaced
                // reference gives targets around -999.
                toX = pieces[refIndex, 0] - 1;
                toY = pieces[refIndex, 1] - 1;
                return MakeMove(index, toX, toY, drop);
            }
            else if (move.StartsWith("-"))   // -wa1
            {
                refName = move.Substring(2);

                side = move.Substring(1, 1) == "w" ? Constants.SIDE_WHITE : Constants.SIDE_BLACK;

                refIndex = GetPieceIndex(refName, side);

                // Example: with the reference piece at (4,2), "-wa1" targets (2,2).
                toX = pieces[refIndex, 0] - 2;
                toY = pieces[refIndex, 1];
                return MakeMove(index, toX, toY, drop);
            }
            else if (move.StartsWith("/"))  // /wa1
            {
                refName = move.Substring(2);

                side = move.Substring(1, 1) == "w" ? Constants.SIDE_WHITE : Constants.SIDE_BLACK;

                refIndex = GetPieceIndex(refName, side);

                toX = pieces[refIndex, 0] - 1;
                toY = pieces[refIndex, 1] + 1;
                return MakeMove(index, toX, toY, drop);
            }
            else if (move.EndsWith("/"))  // wa1/
            {
                // In "wa1/" this takes the characters between the colour letter and the final
                // slash, which gives "a1".
                refName = move.Substring(1, move.Length - 2);

                side = move.Substring(0, 1) == "w" ? Constants.SIDE_WHITE : Constants.SIDE_BLACK;

                refIndex = GetPieceIndex(refName, side);

                toX = pieces[refIndex, 0] + 1;
                toY = pieces[refIndex, 1] - 1;
                return MakeMove(index, toX, toY, drop);

            }
            else if (move.EndsWith("-"))  // wa1-
            {
                refName = move.Substring(1, move.Length - 2);

                side = move.Substring(0, 1) == "w" ? Constants.SIDE_WHITE : Constants.SIDE_BLACK;

                refIndex = GetPieceIndex(refName, side);

                toX = pieces[refIndex, 0] + 2;
                toY = pieces[refIndex, 1];
                return MakeMove(index, toX, toY, drop);
            }
            else if (move.EndsWith(@"\"))   // wa1\
            {
                // Dropping three characters removes the colour letter and the two trailing
                // backslashes.
                refName = move.Substring(1, move.Length - 3);

                side = move.Substring(0, 1) == "w" ? Constants.SIDE_WHITE : Constants.SIDE_BLACK;

                refIndex = GetPieceIndex(refName, side);

                toX = pieces[refIndex, 0] + 1;
                toY = pieces[refIndex, 1] + 1;
                return MakeMove(index, toX, toY, drop);
            }
            else if(move.StartsWith("w") || move.StartsWith("b"))   // wa3
            {
                refName = move.Substring(1);

                side = move.Substring(0, 1) == "w" ? Constants.SIDE_WHITE : Constants.SIDE_BLACK;

                refIndex = GetPieceIndex(refName, side);

                // The target is the reference piece's own cell, so both pieces end up on the same
                // x and y.
                toX = pieces[refIndex, 0];
                toY = pieces[refIndex, 1];
                return MakeMove(index, toX, toY, drop);
            }
            else if (move == "pass")    // pass
            {
                // This gives the full pass token. The caller adds no index before it, and the
                // caller passes 0 as the drop flag.
                return "-1,-999,-999,-999,-999," + drop;
            }
            else
                return "";
        }

        private string MakeMove(int index, int x, int y, int drop)
        {
            // The from part is the piece's cell before this move. For a piece that has not yet
            // been placed, it is the starting value InitPieces set.
            string result = pieces[index, 0] + "," + pieces[index, 1] + "," + x + "," + y + "," + drop;
            pieces[index, 0] = x;
            pieces[index, 1] = y;

            // Rows 0 and 14 are the queens, and CalculateResult reads their cells from the fields
            // set here.
            if (index == 0)
            {
                WQ_X = x;
                WQ_Y = y;
            }
            else if (index == 14)
            {
                BQ_X = x;
                BQ_Y = y;
            }

            return result;
        }

        #endregion

        #region Public

        /// <summary>
        /// Read SGF file and load it as HGNX.
        /// </summary>
        /// <param name="frmMain">FrmMain</param>
        /// <param name="fileName">file name</param>
        public void ReadSGFFile(FrmMain frmMain, string fileName)
        {
            // The whole file is converted before FrmMain sees it, and any read or parse exception
            // reaches the caller.
            frmMain.LoadHGNX(BuildHGNXFromSGFFile(fileName));
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// Holds the six numbers of one HGNX token, in token order, and exposes them through read-only
    /// properties.
    /// </summary>
    public class Move
    {

        #region Fields
        private int pieceIndex;
        private int fromX;
        private int fromY;
        private int toX;
        private int toY;
        private int isDrop;
        #endregion

        #region Constructor

        public Move(int pIndex, int fX, int fY, int tX, int tY, int isDrop)
        {
            this.pieceIndex = pIndex;
            this.fromX = fX;
            this.fromY = fY;
            this.toX = tX;
            this.toY = tY;
            this.isDrop = isDrop;
        }

        #endregion

        #region Properties

        public int PieceIndex
        {
            get { return pieceIndex; }
        }
        public int FromX
        {
            get { return fromX; }
        }
        public int FromY
        {
            get { return fromY; }
        }
        public int ToX
        {
            get { return toX; }
        }
        public int ToY
        {
            get { return toY; }
        }

        public int IsDrop
        {
            get { return isDrop; }
        }

        #endregion
    }
}
