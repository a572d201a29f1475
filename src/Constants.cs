/*
 * Holds shared numbers as static readonly fields, grouped by prefix: side codes, piece and stack
 * measurements, a stack position marker, game-info layout, game result codes and hover offsets.
 */
namespace Reviewer
{
    public class Constants
    {
        /// <summary>
        /// Side codes are plain ints, not an enum, so SIDE_NONE at -1 stays apart from the two real
        /// sides, 0 and 1.
        /// </summary>
        public static readonly int SIDE_WHITE = 0;
        public static readonly int SIDE_BLACK = 1;
        public static readonly int SIDE_NONE = -1;
        public static readonly float PIECE_WIDTH = 46.0f;
        public static readonly float PIECE_HEIGHT = 53.0f;
        public static readonly float PIECE_OFFSET_X = 23.0f;
        public static readonly float PIECE_OFFSET_Y = 40.55f;
        public static readonly float STACK_HEIGHT = 90.0f;
        public static readonly float STACK_PIECE_TOP = 53.0f;
        public static readonly float STACK_WHITE_LEFT = 42.0f;
        public static readonly float STACK_WHITE_TEXT_LEFT = 5f;
        public static readonly float STACK_BLACK_RIGHT_OFFSET = 362f;
        public static readonly float STACK_TEXT_TOP = 6f;
        public static readonly float STACK_BLACK_TEXT_RIGHT_OFFSET = 42f;

        /// <summary>
        /// -999 lies well outside both the side codes (-1 to 1) and the result codes (0 to 4), so
        /// it cannot match either.
        /// </summary>
        public static readonly int PIECES_POS_STACK = -999;

        public static readonly int GAME_INFO_TOP = 40;
        public static readonly int GAME_INFO_LEFT = 10;
        public static readonly float GAME_INFO_LINE_HEIGHT = 16.5f;

        /// <summary>
        /// Result codes run 0 to 4 with no gaps, and nothing checks uniqueness, so a new code needs
        /// an unused value.
        /// </summary>
        public static readonly int GAME_NONE = 0;
        public static readonly int GAME_WHITE_WINS = 1;
        public static readonly int GAME_BLACK_WINS = 2;
        public static readonly int GAME_DRAWS = 3;
        public static readonly int GAME_DRAWS_AGREE = 4;

        public static readonly int HOVER_OFFSET_X = 20;
        public static readonly int HOVER_OFFSET_Y = 20;
    }
}
