/*
 * Drives FrmMain much as a user would and checks both its piece arrays and pixels of its board.
 * Render calls the panel's paint handler directly on an off-screen bitmap, so the checks do not
 * depend on the window being drawn on screen. Near lets colors differ a little, so smoothed edges
 * do not break the pixel checks.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Reviewer.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartsWithAnEmptyBoard()
        {
            Helpers.FreshDatabase();
            using (FrmMain frmMain = new FrmMain())
            {
                frmMain.Show();
                Application.DoEvents();
                Assert.True(frmMain.Visible);
                // gameFields stays null until a game has been loaded.
                Assert.Null(Helpers.Get<string[]>(frmMain, "gameFields"));
                // Painting an empty board must not throw.
                Render(frmMain).Dispose();
                // Nothing shown: stepping and searching do nothing.
                Helpers.Click(frmMain, "nextToolStripButton");
                Helpers.Click(frmMain, "searchMovesToolStripButton");
                // No search window is created while no game is shown.
                Assert.Null(Helpers.Get<FrmSearchMoves>(frmMain, "frmSearchMoves"));
            }
        }

        private static Bitmap Render(FrmMain frmMain)
        {
            Control board = Helpers.Get<Control>(frmMain, "pnlBoard");
            // The bitmap has the panel's client size, so its pixel coordinates match the points
            // the form uses for layout and hovering.
            Bitmap bitmap = new Bitmap(board.ClientSize.Width, board.ClientSize.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // Clearing to white matches the panel's BackColor, so pixels the handler does not
                // paint look the same as on screen.
                g.Clear(Color.White);
                Helpers.Call(frmMain, "pnlBoard_Paint", board, new PaintEventArgs(g, board.ClientRectangle));
            }
            return bitmap;
        }

        private static bool Near(Color actual, Color expected)
        {
            // Sums the absolute differences of the three channels. For example, (250,250,240)
            // against Ivory (255,255,240) gives 10, which is below 30 and so counts as near.
            return System.Math.Abs(actual.R - expected.R) + System.Math.Abs(actual.G - expected.G) + System.Math.Abs(actual.B - expected.B) < 30;
        }

        [Fact]
        public void StepsThroughTheGameAndPaintsIt()
        {
            Helpers.FreshDatabase();
            using (FrmMain frmMain = new FrmMain())
            {
                frmMain.Show();
                frmMain.LoadDecodedHGNX(Helpers.GinaHarry);
                int[,] pos = Helpers.Get<int[,]>(frmMain, "piecesPos");
                // These are the form's own arrays, read only once. The later checks hold only
                // while stepping changes them in place rather than replacing them.
                int[] info = Helpers.Get<int[]>(frmMain, "piecesInfo");
                Control board = Helpers.Get<Control>(frmMain, "pnlBoard");
                // White's queen waits in hand, in the first slot of the strip.
                Point queenSlot = new Point(42 + 23, board.ClientSize.Height - 90 + 53 + 15);
                Bitmap start = Render(frmMain);
                Assert.True(Near(start.GetPixel(queenSlot.X, queenSlot.Y), Color.Ivory));

                Helpers.Click(frmMain, "nextToolStripButton");
                Helpers.Click(frmMain, "nextToolStripButton");
                // After two tokens, piece 12 stands on (0,0) and piece 25 on (2,0).
                Assert.Equal(new[] { 0, 0, 2, 0 }, new[] { pos[12, 0], pos[12, 1], pos[25, 0], pos[25, 1] });
                Helpers.Click(frmMain, "previousToolStripButton");
                // Stepping back undoes only the second token, which puts piece 25 back to the
                // PIECES_POS_STACK value.
                Assert.Equal(Constants.PIECES_POS_STACK, pos[25, 0]);

                Helpers.Click(frmMain, "lastToolStripButton");
                // The beetle climbed onto the ladybug: both on (0,0), the beetle one higher.
                Assert.Equal(2, FrmMain.HasPiece(pos, 0, 0));
                // The piece info for 12 and 8 reads 1 and 2.
                Assert.Equal(new[] { 1, 2 }, new[] { info[12], info[8] });
                Bitmap last = Render(frmMain);
                // At the end of the game, the first slot of the strip no longer shows the ivory
                // piece.
                Assert.False(Near(last.GetPixel(queenSlot.X, queenSlot.Y), Color.Ivory));
                // The info's last line tells the move: "Move 0 / 9" against "Move 9 / 9".
                bool infoChanged = false;
                // The test passes if any pixel in this band of the info area differs between the
                // first and the last position.
                for (int x = 10; x < 100; x++)
                    for (int y = 40 + 83; y < 40 + 99; y++)
                        infoChanged |= start.GetPixel(x, y) != last.GetPixel(x, y);
                Assert.True(infoChanged);

                // Hovering over the stack lists its two pieces in a box; over a single piece, no box.
                List<int> pieces = (List<int>)Helpers.Call(frmMain, "PiecesOnBoard");
                // The origin comes from the form's own layout code, so the hover points below
                // follow the board wherever the form places it.
                PointF origin = (PointF)Helpers.Call(frmMain, "GetOrigin", pieces);
                Assert.True(Near(last.GetPixel((int)origin.X, (int)origin.Y + 15), Color.Ivory));
                // The (Point?) value is boxed as a Point, and reflection stores that into the
                // nullable field.
                Helpers.Set(frmMain, "hoverPoint", (Point?)new Point((int)origin.X, (int)origin.Y));
                // The box is drawn 22 px to the right of the hover point and 22 px below it.
                Assert.True(Near(Render(frmMain).GetPixel((int)origin.X + 22, (int)origin.Y + 22), Color.LightYellow));
                // This offset from the origin lands on a cell that holds only one piece.
                Helpers.Set(frmMain, "hoverPoint", (Point?)new Point((int)(origin.X + 5 * 23), (int)(origin.Y + 40.55f)));
                Assert.False(Near(Render(frmMain).GetPixel((int)(origin.X + 5 * 23) + 22, (int)(origin.Y + 40.55f) + 22), Color.LightYellow));

                Helpers.Click(frmMain, "firstToolStripButton");
                // First goes back to the starting position, where cell (0,0) is empty.
                Assert.Equal(0, FrmMain.HasPiece(pos, 0, 0));
            }
        }

        [Fact]
        public void PositionIDsAndPieceCounts()
        {
            int[,] pos = { { 0, 0 }, { 0, 0 }, { 2, 0 } };
            // Pieces 0 and 1 share cell (0,0), with info values of 1 and 2.
            int[] info = { 1, 2, 1 };
            string id = FrmMain.GetPositionID(pos, info);
            // Clones give the same ID, so the ID depends only on the values in the arrays and not
            // on which array objects are passed.
            Assert.Equal(id, FrmMain.GetPositionID((int[,])pos.Clone(), (int[])info.Clone()));
            Assert.Equal(2, FrmMain.HasPiece(pos, 0, 0));
            Assert.Equal(0, FrmMain.HasPiece(pos, 4, 0));

            info[1] = 1;
            // Changing only one piece's info value is enough to change the ID.
            Assert.NotEqual(id, FrmMain.GetPositionID(pos, info));
            info[1] = 2;
            pos[2, 1] = 1;
            Assert.NotEqual(id, FrmMain.GetPositionID(pos, info));
            // Swapping two pieces' cells is another position.
            int[,] swapped = { { 2, 0 }, { 0, 0 }, { 0, 0 } };
            // The same set of occupied cells with different pieces on them gives a different ID.
            Assert.NotEqual(FrmMain.GetPositionID(new int[,] { { 0, 0 }, { 0, 0 }, { 2, 0 } }, new[] { 1, 1, 1 }), FrmMain.GetPositionID(swapped, new[] { 1, 1, 1 }));
        }
    }
}
