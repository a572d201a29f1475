using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Reviewer
{
    /// <summary>
    /// The main window: shows one game on the board, steps through its moves, and plays the moves
    /// chosen in the Search Moves window on top of the shown position.
    /// </summary>
    public partial class FrmMain : Form
    {
        #region Variable

        public FrmGameLists frmGameLists;
        private FrmSearchMoves frmSearchMoves;
        private DBHelper dbHelper = new DBHelper();

        /// <summary>
        /// The shown game's line split on spaces: id, type, white, black, result, white time,
        /// black time, then the move tokens. Null until a game is loaded.
        /// </summary>
        private string[] gameFields;
        /// <summary>
        /// The game's moves in order; a pass is a move of piece -1.
        /// </summary>
        private List<Move> gameMoves = new List<Move>();
        private int currentMove;
        /// <summary>
        /// Moves played from the Search Moves window, kept apart from the game's own moves.
        /// </summary>
        private List<Move> searchMoves = new List<Move>();

        /// <summary>
        /// One row per HGNXHelper piece index, kept exactly as DBHelper.AddOpenings keeps it, so
        /// the position ID of the shown position is the PID stored for it.
        /// </summary>
        private int[,] piecesPos = new int[28, 2];
        private int[] piecesInfo = new int[28];

        private Point? hoverPoint;

        #endregion

        #region Constructor

        public FrmMain()
        {
            InitializeComponent();
            ShowPosition();
        }

        #endregion

        #region Method

        /// <summary>
        /// Identifies a position by every piece's cell and info value.
        /// </summary>
        public static string GetPositionID(int[,] piecesPos, int[] piecesInfo)
        {
            StringBuilder id = new StringBuilder();
            for (int i = 0; i < piecesInfo.Length; i++)
            {
                id.Append(piecesPos[i, 0]).Append(',').Append(piecesPos[i, 1]).Append(',').Append(piecesInfo[i]).Append(';');
            }
            return id.ToString();
        }

        /// <summary>
        /// The number of pieces standing on cell (x, y).
        /// </summary>
        public static int HasPiece(int[,] piecesPos, int x, int y)
        {
            int count = 0;
            for (int i = 0; i < piecesPos.GetLength(0); i++)
            {
                if (piecesPos[i, 0] == x && piecesPos[i, 1] == y)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Records a game the database does not know yet, with its openings, then shows it.
        /// </summary>
        public void LoadHGNX(string hgnx)
        {
            LoadDecodedHGNX(hgnx);
            string bsid = gameFields[0];
            if (dbHelper.HasGame(bsid))
                return;

            // Boardspace ids end "-yyyy-MM-dd-NNNN": the game's date, then its order on that day.
            string[] idParts = bsid.Split('-');
            int n = idParts.Length;
            DateTime gameDate = new DateTime(int.Parse(idParts[n - 4]), int.Parse(idParts[n - 3]), int.Parse(idParts[n - 2]));
            dbHelper.AddGame(bsid, gameFields[1], gameDate, int.Parse(idParts[n - 1]), gameFields[2], gameFields[3], gameFields[4], gameFields[5], gameFields[6], string.Join(" ", gameFields, 7, gameMoves.Count), gameMoves.Count);

            ArrayList openings = new ArrayList(gameMoves.FindAll(mv => mv.PieceIndex != -1));
            if (openings.Count > 0)
            {
                dbHelper.AddOpenings(openings, bsid, gameFields[1], gameFields[4]);
            }
        }

        /// <summary>
        /// Shows a game line at its start position, recording nothing.
        /// </summary>
        public void LoadDecodedHGNX(string hgnx)
        {
            gameFields = hgnx.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            gameMoves.Clear();
            for (int i = 7; i < gameFields.Length; i++)
            {
                gameMoves.Add(ParseMove(gameFields[i]));
            }
            StepTo(0);
        }

        /// <summary>
        /// Plays a move given as "PieceIndex,FromX,FromY,ToX,ToY" on the shown position.
        /// </summary>
        public void PlaySearchMove(string move)
        {
            searchMoves.Add(ParseMove(move));
            ShowPosition();
            SearchPosition();
        }

        public void PlaySearchMoveBackward()
        {
            if (searchMoves.Count == 0)
                return;

            searchMoves.RemoveAt(searchMoves.Count - 1);
            ShowPosition();
            SearchPosition();
        }

        /// <summary>
        /// Reads a move token; a token whose piece index is -1 is a pass.
        /// </summary>
        private static Move ParseMove(string token)
        {
            string[] values = token.Split(',');
            int pieceIndex = int.Parse(values[0]);
            if (pieceIndex == -1)
                return new Move(-1, 0, 0, 0, 0, 0);

            return new Move(pieceIndex, int.Parse(values[1]), int.Parse(values[2]), int.Parse(values[3]), int.Parse(values[4]), values.Length > 5 ? int.Parse(values[5]) : 0);
        }

        private void StepTo(int move)
        {
            currentMove = Math.Max(0, Math.Min(move, gameMoves.Count));
            searchMoves.Clear();
            ShowPosition();
        }

        /// <summary>
        /// Rebuilds the board from the start, as DBHelper.AddOpenings does, through the game's
        /// shown moves and then the search moves.
        /// </summary>
        private void ShowPosition()
        {
            for (int row = 0; row < 28; row++)
            {
                piecesPos[row, 0] = Constants.PIECES_POS_STACK;
                piecesPos[row, 1] = Constants.PIECES_POS_STACK;
                piecesInfo[row] = 0;
            }

            foreach (Move mv in gameMoves.Take(currentMove).Concat(searchMoves))
            {
                // A pass changes nothing.
                if (mv.PieceIndex == -1)
                    continue;

                piecesInfo[mv.PieceIndex] = HasPiece(piecesPos, mv.ToX, mv.ToY) + 1;
                piecesPos[mv.PieceIndex, 0] = mv.ToX;
                piecesPos[mv.PieceIndex, 1] = mv.ToY;
            }
            pnlBoard.Invalidate();
        }

        /// <summary>
        /// Runs the open Search Moves window's search for the shown position. White is to move
        /// when an even number of moves has been played.
        /// </summary>
        private void SearchPosition()
        {
            if (frmSearchMoves == null || frmSearchMoves.IsDisposed || gameFields == null)
                return;

            int side = (currentMove + searchMoves.Count) % 2 == 0 ? Constants.SIDE_WHITE : Constants.SIDE_BLACK;
            frmSearchMoves.Search(GetPositionID(piecesPos, piecesInfo), side, gameFields[1]);
        }

        /// <summary>
        /// Indexes of the pieces on the board, lowest info first, so the top of a stack comes last.
        /// </summary>
        private List<int> PiecesOnBoard()
        {
            return Enumerable.Range(0, 28).Where(i => piecesPos[i, 0] != Constants.PIECES_POS_STACK).OrderBy(i => piecesInfo[i]).ToList();
        }

        private PointF GetCellCentre(PointF origin, int piece)
        {
            return new PointF(origin.X + piecesPos[piece, 0] * Constants.PIECE_OFFSET_X, origin.Y + piecesPos[piece, 1] * Constants.PIECE_OFFSET_Y);
        }

        /// <summary>
        /// The point where cell (0, 0) is drawn, chosen so the pieces are centred above the stack.
        /// </summary>
        private PointF GetOrigin(List<int> pieces)
        {
            PointF centre = new PointF(pnlBoard.ClientSize.Width / 2f, (pnlBoard.ClientSize.Height - Constants.STACK_HEIGHT) / 2f);
            if (pieces.Count == 0)
                return centre;

            float middleX = (pieces.Min(i => piecesPos[i, 0]) + pieces.Max(i => piecesPos[i, 0])) / 2f;
            float middleY = (pieces.Min(i => piecesPos[i, 1]) + pieces.Max(i => piecesPos[i, 1])) / 2f;
            return new PointF(centre.X - middleX * Constants.PIECE_OFFSET_X, centre.Y - middleY * Constants.PIECE_OFFSET_Y);
        }

        /// <summary>
        /// Draws a piece as a pointy-top hexagon centred on (x, y), labelled with its name.
        /// </summary>
        private void DrawPiece(Graphics g, int piece, float x, float y)
        {
            float w = Constants.PIECE_WIDTH / 2, h = Constants.PIECE_HEIGHT / 2;
            PointF[] hexagon = {
                new PointF(x, y - h), new PointF(x + w, y - h / 2), new PointF(x + w, y + h / 2),
                new PointF(x, y + h), new PointF(x - w, y + h / 2), new PointF(x - w, y - h / 2) };
            bool white = piece < 14;
            g.FillPolygon(white ? Brushes.Ivory : Brushes.DimGray, hexagon);
            g.DrawPolygon(Pens.Black, hexagon);
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.DrawString(FrmSearchMoves.GetPieceName(piece), Font, white ? Brushes.Black : Brushes.White, x, y, format);
            }
        }

        /// <summary>
        /// Draws the pieces still in hand along the bottom, one slot per kind the game type uses.
        /// </summary>
        private void DrawStack(Graphics g)
        {
            float width = pnlBoard.ClientSize.Width;
            float top = pnlBoard.ClientSize.Height - Constants.STACK_HEIGHT;
            g.FillRectangle(Brushes.Gainsboro, 0, top, width, Constants.STACK_HEIGHT);
            g.DrawString(gameFields[2], Font, Brushes.Black, Constants.STACK_WHITE_TEXT_LEFT, top + Constants.STACK_TEXT_TOP);
            float blackWidth = g.MeasureString(gameFields[3], Font).Width;
            g.DrawString(gameFields[3], Font, Brushes.Black, width - Constants.STACK_BLACK_TEXT_RIGHT_OFFSET - blackWidth, top + Constants.STACK_TEXT_TOP);

            // "hive-lm" adds the ladybug and the mosquito to the five kinds every game has.
            string type = gameFields[1].ToUpper();
            string variant = type.Contains("-") ? type.Substring(type.IndexOf('-') + 1) : "";
            string kinds = "QAGBS" + new string("MLP".Where(c => variant.IndexOf(c) >= 0).ToArray());

            int[] depth = new int[2 * kinds.Length];
            for (int i = 0; i < 28; i++)
            {
                int kind = kinds.IndexOf(FrmSearchMoves.GetPieceName(i)[0]);
                if (piecesPos[i, 0] != Constants.PIECES_POS_STACK || kind < 0)
                    continue;

                // Pieces of one kind are stacked, each a little above the one before.
                int slot = (i < 14 ? 0 : kinds.Length) + kind;
                float left = i < 14 ? Constants.STACK_WHITE_LEFT : width - Constants.STACK_BLACK_RIGHT_OFFSET;
                DrawPiece(g, i, left + kind * Constants.PIECE_WIDTH + Constants.PIECE_WIDTH / 2, top + Constants.STACK_PIECE_TOP - 4 * depth[slot]++);
            }
        }

        private void DrawGameInfo(Graphics g)
        {
            string[] lines = {
                gameFields[0],
                gameFields[1],
                "White: " + gameFields[2] + " (" + gameFields[5] + ")",
                "Black: " + gameFields[3] + " (" + gameFields[6] + ")",
                "Result: " + gameFields[4],
                "Move " + currentMove + " / " + gameMoves.Count };
            for (int i = 0; i < lines.Length; i++)
            {
                g.DrawString(lines[i], Font, Brushes.Black, Constants.GAME_INFO_LEFT, Constants.GAME_INFO_TOP + i * Constants.GAME_INFO_LINE_HEIGHT);
            }
        }

        /// <summary>
        /// Over a cell holding more than one piece, lists that cell's pieces, bottom to top.
        /// </summary>
        private void DrawHover(Graphics g, List<int> pieces, PointF origin)
        {
            if (hoverPoint == null)
                return;

            Point pointer = hoverPoint.Value;
            int found = pieces.FindLastIndex(i =>
            {
                PointF centre = GetCellCentre(origin, i);
                return Math.Abs(centre.X - pointer.X) < Constants.PIECE_WIDTH / 2 && Math.Abs(centre.Y - pointer.Y) < Constants.PIECE_HEIGHT / 2;
            });
            if (found < 0)
                return;

            int hovered = pieces[found];
            string[] stack = pieces
                .Where(i => piecesPos[i, 0] == piecesPos[hovered, 0] && piecesPos[i, 1] == piecesPos[hovered, 1])
                .Select(i => (i < 14 ? "w" : "b") + FrmSearchMoves.GetPieceName(i)).ToArray();
            if (stack.Length < 2)
                return;

            string text = string.Join(Environment.NewLine, stack);
            SizeF size = g.MeasureString(text, Font);
            RectangleF box = new RectangleF(pointer.X + Constants.HOVER_OFFSET_X, pointer.Y + Constants.HOVER_OFFSET_Y, size.Width + 6, size.Height + 6);
            g.FillRectangle(Brushes.LightYellow, box);
            g.DrawRectangle(Pens.Black, box.X, box.Y, box.Width, box.Height);
            g.DrawString(text, Font, Brushes.Black, box.X + 3, box.Y + 3);
        }

        #endregion

        #region Event

        private void pnlBoard_Paint(object sender, PaintEventArgs e)
        {
            if (gameFields == null)
                return;

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            List<int> pieces = PiecesOnBoard();
            PointF origin = GetOrigin(pieces);
            foreach (int i in pieces)
            {
                PointF centre = GetCellCentre(origin, i);
                DrawPiece(g, i, centre.X, centre.Y);
            }
            DrawStack(g);
            DrawGameInfo(g);
            DrawHover(g, pieces, origin);
        }

        private void pnlBoard_Resize(object sender, EventArgs e)
        {
            pnlBoard.Invalidate();
        }

        private void pnlBoard_MouseMove(object sender, MouseEventArgs e)
        {
            hoverPoint = e.Location;
            pnlBoard.Invalidate();
        }

        private void pnlBoard_MouseLeave(object sender, EventArgs e)
        {
            hoverPoint = null;
            pnlBoard.Invalidate();
        }

        private void onlineReviewRoomToolStripButton_Click(object sender, EventArgs e)
        {
            new FrmOnlineReviewRoom(this).Show();
        }

        private void favouriteGamesToolStripButton_Click(object sender, EventArgs e)
        {
            new FrmFavGamesDatabase(this).Show();
        }

        private void addToFavouritesToolStripButton_Click(object sender, EventArgs e)
        {
            if (gameFields != null)
            {
                dbHelper.AddFavourites(gameFields[0]);
            }
        }

        private void searchMovesToolStripButton_Click(object sender, EventArgs e)
        {
            if (gameFields == null)
                return;

            // One window is kept and reused, and made again once it was closed.
            if (frmSearchMoves == null || frmSearchMoves.IsDisposed)
            {
                frmSearchMoves = new FrmSearchMoves(this);
            }
            SearchPosition();
            frmSearchMoves.Show();
            frmSearchMoves.Activate();
        }

        private void firstToolStripButton_Click(object sender, EventArgs e)
        {
            StepTo(0);
        }

        private void previousToolStripButton_Click(object sender, EventArgs e)
        {
            StepTo(currentMove - 1);
        }

        private void nextToolStripButton_Click(object sender, EventArgs e)
        {
            StepTo(currentMove + 1);
        }

        private void lastToolStripButton_Click(object sender, EventArgs e)
        {
            StepTo(gameMoves.Count);
        }

        #endregion
    }
}
