/*
 * Stores and queries game records in a local SQLite file with three tables. Games holds one row
 * per game, Openings holds one row per move keyed by the position it was played from, and
 * Favourites holds bookmarked game IDs. Each method opens its own connection from CONNSTRING, runs
 * its commands and disposes everything before returning, so calls share nothing but the database
 * file. AddOpenings replays a move list to turn each move into a position ID and move string, and
 * GetMoves, GetMoveResultCountInfo and GetListGames later look rows up by that same pair. Listing
 * methods return the first table of a filled DataSet, and a gameType of "all" turns the type
 * filter off.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace Reviewer
{
    public class DBHelper
    {
        #region Variable

        /// <summary>
        /// Local.db is a relative path, so it resolves against the process's current directory.
        /// FailIfMissing=false makes SQLite create an empty file when none exists instead of
        /// failing at Open. Pooling=true lets the open-and-close-per-call pattern used by every
        /// method reuse connections.
        /// </summary>
        private string CONNSTRING = "Data Source=Local.db;Pooling=true;FailIfMissing=false";

        #endregion

        #region Constructor

        public DBHelper() { }

        #endregion

        #region Method

        /// <summary>
        /// 添加一个下棋实例
        /// </summary>
        /// <param name="bsid"></param>
        /// <param name="gameType"></param>
        /// <param name="gameDate"></param>
        /// <param name="orderID"></param>
        /// <param name="whitePlayer"></param>
        /// <param name="blackPlayer"></param>
        /// <param name="gameResult"></param>
        /// <param name="whiteTime"></param>
        /// <param name="blackTime"></param>
        /// <param name="moves"></param>
        /// <param name="totalMoves"></param>
        public void AddGame(string bsid, string gameType, DateTime gameDate, int orderID, string whitePlayer, string blackPlayer, string gameResult, string whiteTime, string blackTime, string moves,int totalMoves)
        {
            // Writes one Games row from the given values with bound parameters, so the text values
            // never become part of the SQL. The per-move rows for the same BSID are written
            // separately by AddOpenings.
            using (SQLiteConnection sqliteConn = new SQLiteConnection(CONNSTRING))
            {
                sqliteConn.Open();
                using (SQLiteCommand sqlite = new SQLiteCommand(sqliteConn))
                {
                    sqlite.CommandText = "INSERT INTO Games(BSID,GameType,GameDate,OrderID,WhitePlayer,BlackPlayer,GameResult,WhiteTime,BlackTime,Moves,TotalMoves) Values(@BSID,@GameType,@GameDate,@OrderID,@WhitePlayer,@BlackPlayer,@GameResult,@WhiteTime,@BlackTime,@Moves,@TotalMoves)";
                    sqlite.Parameters.Add(new SQLiteParameter("BSID", bsid));
                    sqlite.Parameters.Add(new SQLiteParameter("GameType", gameType));
                    sqlite.Parameters.Add(new SQLiteParameter("GameDate", gameDate));
                    sqlite.Parameters.Add(new SQLiteParameter("OrderID", orderID));
                    sqlite.Parameters.Add(new SQLiteParameter("WhitePlayer", whitePlayer));
                    sqlite.Parameters.Add(new SQLiteParameter("BlackPlayer", blackPlayer));
                    sqlite.Parameters.Add(new SQLiteParameter("GameResult", gameResult));
                    sqlite.Parameters.Add(new SQLiteParameter("WhiteTime", whiteTime));
                    sqlite.Parameters.Add(new SQLiteParameter("BlackTime", blackTime));
                    sqlite.Parameters.Add(new SQLiteParameter("Moves", moves));
                    sqlite.Parameters.Add(new SQLiteParameter("TotalMoves", totalMoves));
                    // A single insert needs no transaction; if it throws, the using blocks still
                    // dispose the command and the connection.
                    sqlite.ExecuteNonQuery();
                }
                sqliteConn.Close();
            }
        }

        /// <summary>
        /// Replays the moves from a fresh board and writes one Openings row per move, tagged with
        /// the position ID that held before the move. Every row for the game carries the same bsid,
        /// gameType and gameResult.
        /// </summary>
        public void AddOpenings(ArrayList moves, string bsid, string gameType, string gameResult)
        {
            // Board state is rebuilt from scratch: 28 piece slots, each holding a position and an
            // info value. This starts from the same empty state each time, so identical move
            // sequences give identical position IDs.
            int[,] PiecesPos = new int[28, 2];
            int[] PiecesInfo = new int[28];
            // Indexing element 0 means an empty list throws here, before any connection is opened
            // or any row is written.
            Move mv = moves[0] as Move;
            string move;
            // Every slot starts with both coordinates at PIECES_POS_STACK and info 0. Any caller
            // that derives position IDs must start from this same state for IDs to match.
            for (int row = 0; row < 28; row++)
            {
                PiecesPos[row, 0] = Constants.PIECES_POS_STACK;
                PiecesPos[row, 1] = Constants.PIECES_POS_STACK;
                PiecesInfo[row] = 0;
            }

            using (SQLiteConnection sqliteConn = new SQLiteConnection(CONNSTRING))
            {
                sqliteConn.Open();
                // All inserts for the game share one transaction, so they become visible together
                // at Commit. If an exception leaves the block first, disposing the transaction
                // rolls back every row written for this game.
                using (SQLiteTransaction trans = sqliteConn.BeginTransaction())
                {
                    using (SQLiteCommand sqlite = new SQLiteCommand(sqliteConn))
                    {
                        for (int i = 0; i < moves.Count; i++)
                        {
                            mv = moves[i] as Move;
                            // The move is stored as "PieceIndex,FromX,FromY,ToX,ToY". For example,
                            // piece 3 moving from (4,1) to (4,3) gives "3,4,1,4,3". GetMoves
                            // groups on this exact text, and GetListGames and
                            // GetMoveResultCountInfo match it exactly.
                            move = mv.PieceIndex + "," + mv.FromX + "," + mv.FromY + "," + mv.ToX + "," + mv.ToY;
                            sqlite.CommandText = "INSERT INTO Openings(BSID,GameType,PID,MoveSide,Move,GameResult) Values(@BSID,@GameType,@PID,@MoveSide,@Move,@GameResult)";
                            sqlite.Parameters.Add(new SQLiteParameter("BSID", bsid));
                            sqlite.Parameters.Add(new SQLiteParameter("GameType", gameType));
                            // The ID is taken before the board is updated below, so each row pairs
                            // the position the move was played from with that move. This ordering
                            // is what lets GetMoves list the candidate moves for a position.
                            sqlite.Parameters.Add(new SQLiteParameter("PID", FrmMain.GetPositionID(PiecesPos, PiecesInfo)));
                            // Piece indexes below 14 count as White's moves and the rest as
                            // Black's. GetMoves filters on this value.
                            sqlite.Parameters.Add(new SQLiteParameter("MoveSide", mv.PieceIndex < 14 ? Constants.SIDE_WHITE : Constants.SIDE_BLACK));
                            sqlite.Parameters.Add(new SQLiteParameter("Move", move));
                            sqlite.Parameters.Add(new SQLiteParameter("GameResult", gameResult));
                            sqlite.ExecuteNonQuery();

                            //BEGIN MOVE
                            int hasPiece = FrmMain.HasPiece(PiecesPos, mv.ToX, mv.ToY);
                            // The moved piece's info becomes one more than HasPiece's result for
                            // the target square, read before the piece itself is moved there. Its
                            // coordinates then become the target square, so the next iteration's
                            // position ID reflects this move.
                            PiecesInfo[mv.PieceIndex] = hasPiece + 1;
                            PiecesPos[mv.PieceIndex, 0] = mv.ToX;
                            PiecesPos[mv.PieceIndex, 1] = mv.ToY;
                            //END
                        }
                    }
                    // Commit runs only after every move has been inserted.
                    trans.Commit();
                }
                sqliteConn.Close();
            }
        }

        /// <summary>
        /// 检查是否存在一个特定的下棋实例
        /// </summary>
        /// <param name="bsid"></param>
        /// <returns></returns>
        public bool HasGame(string bsid)
        {
            // Returns true only when a Games row with exactly this BSID exists.
            using (SQLiteConnection sqliteConn = new SQLiteConnection(CONNSTRING))
            {
                sqliteConn.Open();
                using(SQLiteCommand sqlite = new SQLiteCommand(sqliteConn))
                {
                    sqlite.CommandText = "SELECT BSID FROM Games WHERE BSID=@BSID";
                    sqlite.Parameters.Add(new SQLiteParameter("BSID", bsid));
                    // ExecuteScalar returns null when no row matches. The early return still
                    // disposes the command and the connection through their using blocks.
                    if (sqlite.ExecuteScalar() != null)
                    {
                        return true;
                    }
                }
                sqliteConn.Close();
            }

            return false;
        }

        /// <summary>
        /// 删除一个下棋实例
        /// </summary>
        /// <param name="bsid"></param>
        public void DeleteGame(string bsid)
        {
            // Removes only the Games row. The game's Openings rows are removed by DeleteOpening
            // and its Favourites row by DeleteFavGame, so a caller wanting a full removal must
            // call those as well.
            using (SQLiteConnection sqliteConn = new SQLiteConnection(CONNSTRING))
            {
                sqliteConn.Open();
                using (SQLiteCommand sqlite = new SQLiteCommand(sqliteConn))
                {
                    sqlite.CommandText = "DELETE FROM Games WHERE BSID=@BSID";
                    sqlite.Parameters.Add(new SQLiteParameter("BSID", bsid));
                    sqlite.ExecuteNonQuery();
                }
                sqliteConn.Close();
            }
        }

        /// <summary>
        /// Deletes every per-move row written by AddOpenings for this game, which removes the
        /// game's contribution to the move statistics in GetMoves.
        /// </summary>
        public void DeleteOpening(string bsid)
        {
            using (SQLiteConnection sqliteConn = new SQLiteConnection(CONNSTRING))
            {
                sqliteConn.Open();
                using (SQLiteCommand sqlite = new SQLiteCommand(sqliteConn))
                {
                    sqlite.CommandText = "DELETE FROM Openings WHERE BSID=@BSID";
                    sqlite.Parameters.Add(new SQLiteParameter("BSID", bsid));
                    sqlite.ExecuteNonQuery();
                }
                sqliteConn.Close();
            }
        }

        /// <summary>
        /// 得到所有下棋实例
        /// </summary>
        /// <param name="gameType"></param>
        /// <returns></returns>
        public DataTable GetAllGames(string gameType)
        {
            // Lists all Games rows, or only those of one type, newest GameDate first, with OrderID
            // descending breaking ties within a date.
            DataSet ds = new DataSet();
            using (SQLiteConnection sqliteConn = new SQLiteConnection(CONNSTRING))
            {
                sqliteConn.Open();
                using (SQLiteCommand sqlite = new SQLiteCommand(sqliteConn))
                {
                    // "all" is the sentinel for no filter. Any other value, including an empty
                    // string, is matched exactly against GameType.
                    if (gameType != "all")
                    {
                        sqlite.CommandText = "SELECT * FROM Games WHERE GameType=@GameType ORDER BY GameDate DESC,OrderID DESC";
                        sqlite.Parameters.Add(new SQLiteParameter("GameType", gameType));
                    }
                    else
                    {
                        sqlite.CommandText = "SELECT * FROM Games ORDER BY GameDate DESC,OrderID DESC";
                    }

                    using (SQLiteDataAdapter sqliteDA = new SQLiteDataAdapter(sqlite))
                    {
                        sqliteDA.Fill(ds);
                    }
                }
                sqliteConn.Close();
            }

            // Fill creates a table even when the query returns no rows, so Tables[0] holds the
            // result, possibly empty.
            return ds.Tables[0];
        }

        /// <summary>
        /// Finds games whose BSID contains every space-separated keyword, optionally limited to one
        /// game type, in the same order as GetAllGames.
        /// </summary>
        public DataTable FilterGames(string keyword, string gameType)
        {
            // Split keeps empty pieces. An empty keyword, or two spaces in a row, yields an empty
            // term that becomes the pattern "%%", which matches any non-null BSID.
            string[] KeyWords = keyword.Split(' ');

            DataSet ds = new DataSet();
            using (SQLiteConnection sqliteConn = new SQLiteConnection(CONNSTRING))
            {
                sqliteConn.Open();
                using (SQLiteCommand sqlite = new SQLiteCommand(sqliteConn))
                {
                    StringBuilder strSQL = new StringBuilder();
                    strSQL.Append("SELECT * FROM Games WHERE ");

                    // Each term gets its own numbered parameter and the terms are joined with AND.
                    // For example, "ab 12" gives "BSID LIKE @KeyWord0 AND BSID LIKE @KeyWord1"
                    // bound to "%ab%" and "%12%". SQLite's LIKE ignores case for ASCII letters by
                    // default.
                    for (int i = 0; i < KeyWords.Length; i++)
                    {
                        if (i > 0)
                            strSQL.Append(" AND ");
                        
                        strSQL.Append("BSID LIKE @KeyWord" + i);
                        sqlite.Parameters.Add(new SQLiteParameter("KeyWord" + i, "%" + KeyWords[i] + "%"));
                    }

                    // The type condition is appended after the keyword terms, which always add at
                    // least one condition, so the leading AND always has something before it.
                    if (gameType != "all")
                    {
                        strSQL.Append(" AND GameType=@GameType");
                        sqlite.Parameters.Add(new SQLiteParameter("GameType", gameType));
                    }

                    strSQL.Append(" ORDER BY GameDate DESC,OrderID DESC");
                    sqlite.CommandText = strSQL.ToString();

                    using (SQLiteDataAdapter sqliteDA = new SQLiteDataAdapter(sqlite))
                    {
                        sqliteDA.Fill(ds);
                    }
                }
                sqliteConn.Close();
            }

            return ds.Tables[0];
        }

        /// <summary>
        /// 得到所有下棋实例的总局数
        /// </summary>
        /// <returns></returns>
        public long GetTotalGamesCount()
        {
            // COUNT(*) always yields exactly one row, so the scalar is a number even for an empty
            // table. The fallback to 0 after the block is reached only if the scalar comes back
            // null.
            using (SQLiteConnection sqliteConn = new SQLiteConnection(CONNSTRING))
            {
                sqliteConn.Open();
                using (SQLiteCommand sqlite = new SQLiteCommand(sqliteConn))
                {
                    sqlite.CommandText = "SELECT COUNT(*) FROM Games";
                    // The scalar is parsed through its text form, so the method returns a long
                    // whatever numeric type the provider boxes.
                    object obj = sqlite.ExecuteScalar();
                    if (obj != null)
                    {
                        return long.Parse(obj.ToString());
                    }
                }
                sqliteConn.Close();
            }

            return 0;
        }

        /// <summary>
        /// Counts bookmarked games in the same way. Rows in Favourites are counted whether or not a
        /// matching Games row exists.
        /// </summary>
        public long GetTotalFavGamesCount()
        {
            using (SQLiteConnection sqliteConn = new SQLiteConnection(CONNSTRING))
            {
                sqliteConn.Open();
                using (SQLiteCommand sqlite = new SQLiteCommand(sqliteConn))
                {
                    sqlite.CommandText = "SELECT COUNT(*) FROM Favourites";
                    object obj = sqlite.ExecuteScalar();
                    if (obj != null)
                    {
                        return long.Parse(obj.ToString());
                    }
                }
                sqliteConn.Close();
            }

            return 0;
        }

        /// <summary>
        /// 查找所有着法种类及其该着法种类出现的次数
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="moveSide"></param>
        /// <param name="gameType"></param>
        /// <returns></returns>
        public DataTable GetMoves(string pid, int moveSide, string gameType)
        {
            // Lists the distinct moves played from position pid by one side in one game type, most
            // frequent first. It then fills the White, Draw and Black columns with a percentage
            // and a count of each result.
            DataSet ds = new DataSet();
            using (SQLiteConnection sqliteConn = new SQLiteConnection(CONNSTRING))
            {
                sqliteConn.Open();
                using (SQLiteCommand sqlite = new SQLiteCommand(sqliteConn))
                {
                    // CM is the number of Openings rows for each move. White, Draw and Black start
                    // as placeholder columns that the loops below overwrite, first with raw counts
                    // and then with formatted text. MoveSide must be the same constant that
                    // AddOpenings stored for that side.
                    sqlite.CommandText = "SELECT DISTINCT Move, COUNT(Move) AS CM, \"\" AS MoveName, \"0\" AS White, \"0\" AS Draw, \"0\" AS Black FROM Openings WHERE PID=@PID AND MoveSide=@MoveSide AND GameType=@GameType GROUP by Move ORDER BY CM DESC";
                    sqlite.Parameters.Add(new SQLiteParameter("PID", pid));
                    sqlite.Parameters.Add(new SQLiteParameter("MoveSide", moveSide));
                    sqlite.Parameters.Add(new SQLiteParameter("GameType", gameType));

                    using (SQLiteDataAdapter sqliteDA = new SQLiteDataAdapter(sqlite))
                    {
                        sqliteDA.Fill(ds);
                    }

                    // dt is the same table object that the method returns, so edits made to its
                    // rows are what the caller receives.
                    DataTable dt = ds.Tables[0];

                    if (dt.Rows.Count > 0)
                    {
                        //计算每个着法的白方赢、和、黑方赢的比数
                        DataTable dt2;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Runs one extra query per move, and each query opens its own
                            // connection while this one is still open.
                            dt2 = GetMoveResultCountInfo(pid, dt.Rows[i]["Move"].ToString(), gameType);

                            // Only the three result strings "1-0", "1/2-1/2" and "0-1" are copied
                            // into the columns. Any other GameResult value is counted in CM but
                            // not in any of the three columns, and a result with no rows keeps its
                            // placeholder.
                            for (int n = 0; n < dt2.Rows.Count; n++)
                            {
                                if (dt2.Rows[n]["GameResult"].ToString() == "1-0")
                                {
                                    dt.Rows[i]["White"] = dt2.Rows[n][1];
                                }
                                else if (dt2.Rows[n]["GameResult"].ToString() == "1/2-1/2")
                                {
                                    dt.Rows[i]["Draw"] = dt2.Rows[n][1];
                                }
                                else if (dt2.Rows[n]["GameResult"].ToString() == "0-1")
                                {
                                    dt.Rows[i]["Black"] = dt2.Rows[n][1];
                                }
                            }
                        }

                        //计算胜率
                        float white = 0f, black = 0f, draw = 0f, total = 0f;
                        // Converts the counts into text. For example, White 3, Draw 1 and Black 0
                        // give a total of 4, so the columns become "75.00% (3)", "25.00% (1)" and
                        // "0.00% (0)".
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            white = float.Parse(dt.Rows[i]["White"].ToString());
                            black = float.Parse(dt.Rows[i]["Black"].ToString());
                            draw = float.Parse(dt.Rows[i]["Draw"].ToString());

                            // The total counts only the three recognised results, so the
                            // percentages always add up to about 100% even when CM is larger.
                            total = white + black + draw;
                            // A total of zero would divide by zero, so it gets the fixed text
                            // instead. That text has no space before the bracket, unlike the
                            // computed text. The percent format follows the current culture's
                            // decimal separator.
                            dt.Rows[i]["White"] = total != 0 ? string.Format("{0:#0.00%}", (white / total)) + " (" + white.ToString() + ")" : "0.00%(0)";
                            dt.Rows[i]["Draw"] = total != 0 ? string.Format("{0:#0.00%}", (draw / total)) + " (" + draw.ToString() + ")" : "0.00%(0)";
                            dt.Rows[i]["Black"] = total != 0 ? string.Format("{0:#0.00%}", (black / total)) + " (" + black.ToString() + ")" : "0.00%(0)";
                        }
                    }
                }
                sqliteConn.Close();
            }

            // Returns the same table as dt, including all the formatted columns.
            return ds.Tables[0];
        }

        /// <summary>
        /// 返回形势pid和对应着法move的比赛结果的统计信息
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="move"></param>
        /// <returns></returns>
        private DataTable GetMoveResultCountInfo(string pid, string move, string gameType)
        {
            // Counts Openings rows per GameResult for one position, one move and one game type.
            // Each row holds the result string and its count, which GetMoves reads by index 1.
            DataSet ds = new DataSet();
            using (SQLiteConnection sqliteConn = new SQLiteConnection(CONNSTRING))
            {
                sqliteConn.Open();
                using (SQLiteCommand sqlite = new SQLiteCommand(sqliteConn))
                {
                    // Only results that actually occur appear as rows, so a move never seen with a
                    // draw returns no draw row at all.
                    sqlite.CommandText = "SELECT GameResult,COUNT(GameResult) AS GameResultCount FROM Openings WHERE PID=@PID AND Move=@Move AND GameType=@GameType GROUP BY GameResult";
                    sqlite.Parameters.Add(new SQLiteParameter("PID", pid));
                    sqlite.Parameters.Add(new SQLiteParameter("Move", move));
                    sqlite.Parameters.Add(new SQLiteParameter("GameType", gameType));
                    using (SQLiteDataAdapter sqliteDA = new SQLiteDataAdapter(sqlite))
                    {
                        sqliteDA.Fill(ds);
                    }
                }
                sqliteConn.Close();
            }

            return ds.Tables[0];
        }

        /// <summary>
        /// 得到特定下棋实例
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="move"></param>
        /// <param name="gameType"></param>
        /// <param name="gameResult"></param>
        /// <returns></returns>
        public DataTable GetListGames(string pid, string move, string gameType, string gameResult)
        {
            // Returns the distinct game IDs in which this move was played from position pid,
            // newest game first. When gameResult is empty, games of every result are included.
            DataSet ds = new DataSet();
            using (SQLiteConnection sqliteConn = new SQLiteConnection(CONNSTRING))
            {
                sqliteConn.Open();
                using (SQLiteCommand sqlite = new SQLiteCommand(sqliteConn))
                {
                    // Only the empty string turns the result filter off; null does not equal
                    // string.Empty and takes the filtered branch.
                    if (gameResult == string.Empty)
                    {
                        // The LEFT OUTER JOIN keeps Openings rows whose game has no Games row.
                        // Their GameDate is NULL, which SQLite sorts lowest, so in descending
                        // order they come last. DISTINCT keeps a game that reached the same
                        // position and move more than once to a single row.
                        sqlite.CommandText = "SELECT DISTINCT Openings.BSID FROM Openings LEFT OUTER JOIN Games ON Openings.BSID=Games.BSID WHERE Openings.PID=@PID AND Openings.Move=@Move AND Openings.GameType=@GameType ORDER BY Games.GameDate DESC";
                    }
                    else
                    {
                        sqlite.CommandText = "SELECT DISTINCT Openings.BSID FROM Openings LEFT OUTER JOIN Games ON Openings.BSID=Games.BSID WHERE Openings.PID=@PID AND Openings.Move=@Move AND Openings.GameType=@GameType AND Openings.GameResult=@GameResult ORDER BY Games.GameDate DESC";
                        sqlite.Parameters.Add(new SQLiteParameter("GameResult", gameResult));
                    }

                    // Parameters are bound by name, so adding them after the optional GameResult
                    // parameter does not affect which placeholder each value fills.
                    sqlite.Parameters.Add(new SQLiteParameter("PID", pid));
                    sqlite.Parameters.Add(new SQLiteParameter("Move", move));
                    sqlite.Parameters.Add(new SQLiteParameter("GameType", gameType));

                    using (SQLiteDataAdapter sqliteDA = new SQLiteDataAdapter(sqlite))
                    {
                        sqliteDA.Fill(ds);
                    }
                }
                sqliteConn.Close();
            }

            return ds.Tables[0];
        }

        /// <summary>
        /// 得到特定下棋实例
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="gameType"></param>
        /// <param name="gameResult"></param>
        /// <returns></returns>
        public DataTable GetListGames(string pid, string gameType, string gameResult)
        {
            // Same as the overload above but without the move condition, so it lists every game
            // that passed through position pid, whatever move followed.
            DataSet ds = new DataSet();
            using (SQLiteConnection sqliteConn = new SQLiteConnection(CONNSTRING))
            {
                sqliteConn.Open();
                using (SQLiteCommand sqlite = new SQLiteCommand(sqliteConn))
                {
                    if (gameResult == string.Empty)
                    {
                        // DISTINCT matters more here, because each game has one row per move and
                        // can hit the same position several times.
                        sqlite.CommandText = "SELECT DISTINCT Openings.BSID FROM Openings LEFT OUTER JOIN Games ON Openings.BSID=Games.BSID WHERE Openings.PID=@PID AND Openings.GameType=@GameType ORDER BY Games.GameDate DESC";
                    }
                    else
                    {
                        sqlite.CommandText = "SELECT DISTINCT Openings.BSID FROM Openings LEFT OUTER JOIN Games ON Openings.BSID=Games.BSID WHERE Openings.PID=@PID AND Openings.GameType=@GameType AND Openings.GameResult=@GameResult ORDER BY Games.GameDate DESC";
                        sqlite.Parameters.Add(new SQLiteParameter("GameResult", gameResult));
                    }

                    sqlite.Parameters.Add(new SQLiteParameter("PID", pid));
                    sqlite.Parameters.Add(new SQLiteParameter("GameType", gameType));

                    using (SQLiteDataAdapter sqliteDA = new SQLiteDataAdapter(sqlite))
                    {
                        sqliteDA.Fill(ds);
                    }
                }
                sqliteConn.Close();
            }

            return ds.Tables[0];
        }

        /// <summary>
        /// Returns the Games row for one BSID in a table, which has no rows if the game is absent.
        /// </summary>
        public DataTable GetGameInfo(string bsid)
        {
            DataSet ds = new DataSet();
            using(SQLiteConnection sqliteConn = new SQLiteConnection(CONNSTRING))
            {
                sqliteConn.Open();
                using(SQLiteCommand sqlite = new SQLiteCommand(sqliteConn))
                {
                    sqlite.CommandText = "SELECT * FROM Games WHERE BSID=@BSID";
                    sqlite.Parameters.Add(new SQLiteParameter("BSID", bsid));
                    using (SQLiteDataAdapter sqliteDA = new SQLiteDataAdapter(sqlite))
                    {
                        sqliteDA.Fill(ds);
                    }
                }
                sqliteConn.Close();
            }

            return ds.Tables[0];
        }

        /// <summary>
        /// Adds a bookmark unless one already exists, so repeated calls for the same BSID leave a
        /// single Favourites row.
        /// </summary>
        public void AddFavourites(string bsid)
        {
            using (SQLiteConnection sqliteConn = new SQLiteConnection(CONNSTRING))
            {
                sqliteConn.Open();
                using (SQLiteCommand sqlite = new SQLiteCommand(sqliteConn))
                {
                    sqlite.CommandText = "SELECT BSID FROM Favourites WHERE BSID=@BSID";
                    sqlite.Parameters.Add(new SQLiteParameter("BSID", bsid));
                    // A found row ends the method at once; the using blocks still close the
                    // connection.
                    if (sqlite.ExecuteScalar() != null)
                    {
                        return;
                    }

                    sqlite.CommandText = "INSERT INTO Favourites(BSID) Values(@BSID)";
                    sqlite.Parameters.Add(new SQLiteParameter("BSID", bsid));
                    sqlite.ExecuteNonQuery();
                }
                sqliteConn.Close();
            }
        }

        /// <summary>
        /// Removes only the bookmark; the game itself and its Openings rows stay.
        /// </summary>
        public void DeleteFavGame(string bsid)
        {
            using (SQLiteConnection sqliteConn = new SQLiteConnection(CONNSTRING))
            {
                sqliteConn.Open();
                using (SQLiteCommand sqlite = new SQLiteCommand(sqliteConn))
                {
                    sqlite.CommandText = "DELETE FROM Favourites WHERE BSID=@BSID";
                    sqlite.Parameters.Add(new SQLiteParameter("BSID", bsid));
                    sqlite.ExecuteNonQuery();
                }
                sqliteConn.Close();
            }
        }

        /// <summary>
        /// Lists bookmarked games with their Games columns, ordered like GetAllGames.
        /// </summary>
        public DataTable GetAllFavGames(string gameType)
        {
            DataSet ds = new DataSet();
            using (SQLiteConnection sqliteConn = new SQLiteConnection(CONNSTRING))
            {
                sqliteConn.Open();
                using (SQLiteCommand sqlite = new SQLiteCommand(sqliteConn))
                {
                    // With a type filter, the WHERE condition on G drops any bookmark without a
                    // matching Games row, because its GameType is NULL and fails the equality.
                    if (gameType != "all")
                    {
                        sqlite.CommandText = "SELECT * FROM Favourites F LEFT OUTER JOIN Games G ON F.BSID=G.BSID WHERE G.GameType=@GameType ORDER BY G.GameDate DESC,G.OrderID DESC";
                        sqlite.Parameters.Add(new SQLiteParameter("GameType", gameType));
                    }
                    else
                    {
                        // Without a filter, bookmarks whose game is missing are kept with NULL
                        // game columns and, having a NULL GameDate, sort last.
                        sqlite.CommandText = "SELECT * FROM Favourites F LEFT OUTER JOIN Games G ON F.BSID=G.BSID ORDER BY G.GameDate DESC,G.OrderID DESC";
                    }

                    using (SQLiteDataAdapter sqliteDA = new SQLiteDataAdapter(sqlite))
                    {
                        sqliteDA.Fill(ds);
                    }
                }
                sqliteConn.Close();
            }

            return ds.Tables[0];
        }

        /// <summary>
        /// Keyword search over bookmarks, built the same way as FilterGames, with each
        /// space-separated term adding its own LIKE condition joined by AND.
        /// </summary>
        public DataTable FilterFavGames(string keyword, string gameType)
        {
            string[] KeyWords = keyword.Split(' ');

            DataSet ds = new DataSet();
            using (SQLiteConnection sqliteConn = new SQLiteConnection(CONNSTRING))
            {
                sqliteConn.Open();
                using (SQLiteCommand sqlite = new SQLiteCommand(sqliteConn))
                {
                    StringBuilder strSQL = new StringBuilder();
                    strSQL.Append("SELECT * FROM Favourites F LEFT OUTER JOIN Games G ON F.BSID=G.BSID WHERE ");

                    for (int i = 0; i < KeyWords.Length; i++)
                    {
                        if (i > 0)
                            strSQL.Append(" AND ");

                        // Terms are matched against G.BSID, so a bookmark with no Games row has a
                        // NULL BSID there and never matches any keyword.
                        strSQL.Append("G.BSID LIKE @KeyWord" + i);
                        sqlite.Parameters.Add(new SQLiteParameter("KeyWord" + i, "%" + KeyWords[i] + "%"));
                    }

                    if (gameType != "all")
                    {
                        strSQL.Append(" AND G.GameType=@GameType");
                        sqlite.Parameters.Add(new SQLiteParameter("GameType", gameType));
                    }

                    strSQL.Append(" ORDER BY G.GameDate DESC,G.OrderID DESC");
                    sqlite.CommandText = strSQL.ToString();

                    using (SQLiteDataAdapter sqliteDA = new SQLiteDataAdapter(sqlite))
                    {
                        sqliteDA.Fill(ds);
                    }
                }
                sqliteConn.Close();
            }

            return ds.Tables[0];
        }

        #endregion
    }
}
