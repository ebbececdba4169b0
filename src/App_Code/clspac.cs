/*
 * Provides insert, update, delete and lookup-by-id operations on the pac table of the SQLite
 * database named by the "cn" connection string, passing rows as clspacprp objects. Every public
 * method goes through run, which opens a new connection, binds all eight clspacprp properties as
 * parameters whether or not the statement uses them, and returns a reader tied to that connection.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;

namespace elterio
{
    public class clspac
    {
        SqliteDataReader run(string sql, clspacprp obp)
        {
            SqliteConnection con = new SqliteConnection(ConfigurationManager.ConnectionStrings["cn"].ConnectionString);
            con.Open();
            SqliteCommand cmd = new SqliteCommand(sql, con);
            cmd.Parameters.AddWithValue("@pid", obp.pid);
            cmd.Parameters.AddWithValue("@pname", obp.pname);
            cmd.Parameters.AddWithValue("@pabt", obp.pabt);
            cmd.Parameters.AddWithValue("@psch", obp.psch);
            cmd.Parameters.AddWithValue("@pinc", obp.pinc);
            cmd.Parameters.AddWithValue("@pdur", obp.pdur);
            cmd.Parameters.AddWithValue("@pex", obp.pex);
            cmd.Parameters.AddWithValue("@ppic", obp.ppic);
            // With CloseConnection, closing the reader also closes the connection, so callers must
            // close or dispose the returned reader; update_rec and del_rec call Close() for this.
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }
        public int save_rec(clspacprp obp)
        {
            // Both statements run in one command, and the reader lands on the result of the
            // trailing select, so the new row's id is returned.
            using (SqliteDataReader dr = run("insert into pac(pname,pabt,psch,pinc,pdur,pex,ppic) values(@pname,@pabt,@psch,@pinc,@pdur,@pex,@ppic); select last_insert_rowid()", obp))
            {
                dr.Read();
                return Convert.ToInt32(dr[0]);
            }
        }
        public void update_rec(clspacprp obp)
        {
            run("update pac set pname=@pname,pabt=@pabt,psch=@psch,pinc=@pinc,pdur=@pdur,pex=@pex,ppic=@ppic where pid=@pid", obp).Close();
        }
        public void del_rec(clspacprp obp)
        {
            run("delete from pac where pid=@pid", obp).Close();
        }
        public List<clspacprp> find_reck(int cod)
        {
            List<clspacprp> obl = new List<clspacprp>();
            // Only pid is set here; the other properties stay null and this query does not
            // reference them.
            using (SqliteDataReader dr = run("select * from pac where pid=@pid", new clspacprp { pid = cod }))
            {
                while (dr.Read())
                {
                    obl.Add(new clspacprp { pid = Convert.ToInt32(dr["pid"]), pname = dr["pname"].ToString(), pabt = dr["pabt"].ToString(), psch = dr["psch"].ToString(), pinc = dr["pinc"].ToString(), pdur = dr["pdur"].ToString(), pex = dr["pex"].ToString(), ppic = dr["ppic"].ToString() });
                }
            }
            return obl;
        }
    }
}
