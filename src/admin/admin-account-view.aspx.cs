/*
 * Admin page for adding, editing and deleting records through clspac. Each record has a name, five
 * rich-text fields and an optional picture. Button1 either saves a new record or updates an
 * existing one, chosen by its caption. DataList1's edit command loads a record into the form,
 * keeps its key and picture name in ViewState, and switches the caption to "Update". Pictures go
 * to ../pics, named as the record key plus "p" and the extension, and each action rebinds
 * DataList1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using elterio;
using System.Collections.Generic;
using System.Drawing.Imaging;

public partial class admin_Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

       

    }
    protected void Button1_Click(object sender, EventArgs e)
    {

        clspac ob = new clspac();
        clspacprp obp = new clspacprp();
        obp.pabt = Editor4.Content;
        obp.psch = Editor5.Content;
        obp.pinc = Editor6.Content;
        obp.pdur = Editor7.Content;
        obp.pex = Editor8.Content;
        obp.pname = TextBox1.Text;
        String filename = uppic.PostedFile.FileName;
        if (filename != "")
        {
            string extension = System.IO.Path.GetExtension(filename);
            // Only the extension is kept. For example, "photo.JPG" becomes "p.JPG", and for record
            // 12 it is saved as "12p.JPG". An extension with no installed image decoder yields "",
            // so no file is saved.
            filename = IsImageExtension(extension) ? "p" + extension : "";
        }
        obp.ppic = filename;
        if (Button1.Text == "Submit")
        {
            // save_rec returns the new key that names the picture file, so the save has to run
            // before SaveAs.
            int code = ob.save_rec(obp);
            if (filename != "")
            {
                uppic.PostedFile.SaveAs(Server.MapPath("../pics") + "//" + code.ToString() + filename);
            }
        }
        else
        {
            obp.pid = Convert.ToInt32(ViewState["cod"]);
            // With no valid new picture, the name stored by the edit command is kept; this needs
            // ViewState["pic"] to be set.
            if (filename == "")
            {
                obp.ppic = ViewState["pic"].ToString();
            }
            ob.update_rec(obp);
            int code = Convert.ToInt32(ViewState["cod"]);
            if (filename != "")
            {
                uppic.PostedFile.SaveAs(Server.MapPath("../pics") + "//" + code.ToString() + filename);
            }
            // Restoring the caption makes the next click create a new record.
            Button1.Text = "Submit";
        }
        TextBox1.Text = string.Empty;
        Editor4.Content = string.Empty;
        Editor5.Content = string.Empty;
        Editor6.Content = string.Empty;
        Editor7.Content = string.Empty;
        Editor8.Content = string.Empty;


        DataList1.DataBind();
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        TextBox1.Text = string.Empty;
        Editor4.Content = string.Empty;
        Editor5.Content = string.Empty;
        Editor6.Content = string.Empty;
        Editor7.Content = string.Empty;
        Editor8.Content = string.Empty;
        Button1.Text = "Submit";


        DataList1.DataBind();
    }
    protected void DataList1_DeleteCommand(object source, DataListCommandEventArgs e)
    {
        clspac ob = new clspac();
        clspacprp obp = new clspacprp();
        obp.pid = Convert.ToInt32(DataList1.DataKeys[e.Item.ItemIndex]);
        ob.del_rec(obp);
        DataList1.DataBind();
    }
    protected void DataList1_EditCommand(object source, DataListCommandEventArgs e)
    {
        int cod = Convert.ToInt32(DataList1.DataKeys[e.Item.ItemIndex]);
        clspac ob = new clspac();
        // Only the first match is used, which assumes the list is not empty.
        List<clspacprp> obl = ob.find_reck(cod);
        TextBox1.Text = obl[0].pname;
        ViewState["pic"] = obl[0].ppic;
        Editor4.Content=obl[0].pabt;
        Editor5.Content = obl[0].psch;
        Editor6.Content = obl[0].pinc;
        Editor7.Content = obl[0].pdur;
        Editor8.Content = obl[0].pex;
        ViewState["cod"] = cod;
        Button1.Text = "Update";
      }
    private static bool IsImageExtension(string extension)
    {
        foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageDecoders())
        {
            // Decoder patterns look like "*.JPG;*.JPEG". Each pattern loses its '*' and is
            // compared to the extension ignoring case.
            foreach (string pattern in codec.FilenameExtension.Split(';'))
            {
                if (string.Equals(pattern.Trim().TrimStart('*'), extension, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
        }
        return false;
    }
}
