/*
 * Code-behind for a data-entry page that records amounts in the Summary table, lists one day's
 * active rows in a grid, and lets a row be edited or soft-deleted. All database handlers share the
 * page's single SqlConnection field: each opens it, runs its command and closes it, and a finally
 * block closes it if an error left it open. Edit copies a grid row into the form and into hidden
 * "Prev" fields and swaps Save for Update. Update then writes those previous values to
 * UpdateDetails before overwriting the Summary row. Delete and Update refresh the grid by calling
 * the Find handler directly, so the connection must be closed before that call.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace SolreTor
{
    public partial class Dev : System.Web.UI.Page
    {
        /// <summary>
        /// Created for each page instance, so all handlers in one request share it. It can use
        /// conString, which is declared below, because static fields are initialized before any
        /// instance field initializer runs.
        /// </summary>
        SqlConnection con = new SqlConnection(conString);
        /// <summary>
        /// Read once per application domain, when the class is first used. If the
        /// "connectionString" entry is missing, the indexer returns null and this line throws, so
        /// the page type cannot load.
        /// </summary>
        static string conString = System.Configuration.ConfigurationManager.ConnectionStrings["connectionString"].ConnectionString;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs on every request, postbacks included, so focus returns to the location list
                // after each button click.
                ddlLocation.Focus();
                if(!IsPostBack)
                {
                }
            }
            catch(Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }

        /// <summary>
        /// Resets the entry form: the dropdowns go to their "Select" item and the text boxes are
        /// emptied. ddlAccount and the hidden fields (record id and Prev values) are not touched.
        /// Setting DropDownList.Text to a value that no item has throws
        /// ArgumentOutOfRangeException; the bare throw passes it to the caller's catch, which shows
        /// the message.
        /// </summary>
        private void ClearControls()
        {
            try
            {
                ddlLocation.Text = "Select";
                ddlCategory.Text = "Select";
                txtDesc.Text = "";
                txtDoS.Text = "";
                ddlDesc.Text = "Select";
                txtAmount.Text = "";
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Inserts a new active row into Summary from the form. The category decides where two
        /// fields come from: for Money_Transfer the description comes from ddlDesc and the account
        /// from ddlAccount; otherwise they come from txtDesc and the hidden hidAccount field.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if(ddlCategory.Text =="Money_Transfer")
                {
                    SqlCommand command = new SqlCommand();
                    command.CommandText = "insert into Summary " +
                        "(SummaryLocation,SummaryCategory,SummaryDescription, SummaryDate,SummaryAmount,IsActive,Account) values " +
                        "(@SummaryLocation,@SummaryCategory,@SummaryDescription,@SummaryDate,@SummaryAmount,@IsActive,@Account)";
                    command.Parameters.AddWithValue("@SummaryLocation", ddlLocation.Text);
                    command.Parameters.AddWithValue("@SummaryCategory", ddlCategory.Text);
                    command.Parameters.AddWithValue("@SummaryDescription", ddlDesc.Text);
                    // Date and amount are sent as strings and SQL Server converts them to the
                    // column types. A value it cannot convert raises an error that ends up in
                    // lblMessage, and no row is inserted.
                    command.Parameters.AddWithValue("@SummaryDate", txtDoS.Text);
                    command.Parameters.AddWithValue("@SummaryAmount", txtAmount.Text);
                    // IsActive=1 makes the row visible to Find; Delete later sets it to 0.
                    command.Parameters.AddWithValue("@IsActive", 1);
                    command.Parameters.AddWithValue("@Account", ddlAccount.Text);
                    command.Connection = con;
                    con.Open();
                    command.ExecuteNonQuery();
                    con.Close();
                    // The form is cleared only after the insert succeeds. The message is set
                    // afterwards so the clear does not hide it.
                    ClearControls();
                    lblMessage.Text = "Saved Successfully.";
                }
                else
                {
                    SqlCommand command = new SqlCommand();
                    command.CommandText = "insert into Summary " +
                        "(SummaryLocation,SummaryCategory,SummaryDescription, SummaryDate,SummaryAmount,IsActive,Account) values " +
                        "(@SummaryLocation,@SummaryCategory,@SummaryDescription,@SummaryDate,@SummaryAmount,@IsActive,@Account)";
                    command.Parameters.AddWithValue("@SummaryLocation", ddlLocation.Text);
                    command.Parameters.AddWithValue("@SummaryCategory", ddlCategory.Text);
                    command.Parameters.AddWithValue("@SummaryDescription", txtDesc.Text);
                    command.Parameters.AddWithValue("@SummaryDate", txtDoS.Text);
                    command.Parameters.AddWithValue("@SummaryAmount", txtAmount.Text);
                    command.Parameters.AddWithValue("@IsActive", 1);
                    command.Parameters.AddWithValue("@Account", hidAccount.Value);
                    command.Connection = con;
                    con.Open();
                    command.ExecuteNonQuery();
                    con.Close();
                    ClearControls();
                    lblMessage.Text = "Saved Successfully.";
                }
            }
            catch(Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
            finally
            {
                // Runs on both success and failure, and closes the shared connection only when an
                // exception skipped the Close inside the try block.
                if(con.State==System.Data.ConnectionState.Open)
                con.Close();
            }
        }

        /// <summary>
        /// Loads all active Summary rows for the day held in the hidden hidDate field into
        /// SummaryGrid. It never reads sender or e, so Delete and Update can call it with nulls to
        /// refresh the grid. It opens the shared connection itself, so callers must close it first
        /// or Open throws InvalidOperationException.
        /// </summary>
        protected void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                con.Open();
                SqlCommand command = new SqlCommand();
                String dt = hidDate.Value.Trim();
                // Builds a one-day range from the date text: a value D becomes "D 00:00:00.000"
                // and "D 23:59:59.000", and BETWEEN includes both ends.
                String fromdt = dt + " 00:00:00.000";
                String todt = dt + " 23:59:59.000";
                command.Parameters.AddWithValue("@From", fromdt);
                command.Parameters.AddWithValue("@To", todt);
                command.CommandText = "Select * from Summary where IsActive=1 AND SummaryDate BETWEEN @From AND @To";

                command.Connection = con;
                SqlDataAdapter adp = new SqlDataAdapter(command);
                DataSet ds = new DataSet();
                // Fill uses the connection that is already open and leaves it open, so it is
                // closed explicitly below.
                adp.Fill(ds);
                // Binding the DataSet shows its first table, which is the one Fill created from
                // the query.
                SummaryGrid.DataSource = ds;
                SummaryGrid.DataBind();
                con.Close();

            }
            catch(Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
            finally
            {
                if (con.State == System.Data.ConnectionState.Open)
                    con.Close();
            }
        }

        /// <summary>
        /// Puts the clicked grid row into the form for editing. The row's label texts are read by
        /// control ID, so the grid template must keep those IDs. The same values are also stored in
        /// the hidden Prev fields, which Update later writes to UpdateDetails as the record's
        /// previous state. hidSummaryID keeps the row's key across the postback.
        /// </summary>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                ClearControls();
                
                // The button sits inside a grid row template, so its NamingContainer is that
                // GridViewRow. A sender that is not a Button gives null here, the following lines
                // throw, and the catch turns that into a message.
                Button button = sender as Button;
                GridViewRow gvRow = button.NamingContainer as GridViewRow;
                // The category is loaded first because it decides which description control is
                // filled and whether the account is filled at all.
                ddlCategory.Text = (gvRow.FindControl("lblCategory") as Label).Text;
                if (ddlCategory.Text== "Money_Transfer")
                {
                    hidSummaryID.Value = (gvRow.FindControl("lblSummaryID") as Label).Text;
                    ddlLocation.Text = (gvRow.FindControl("lblLocation") as Label).Text;
                    ddlCategory.Text = (gvRow.FindControl("lblCategory") as Label).Text;
                    ddlDesc.Text = (gvRow.FindControl("lblDesc") as Label).Text;
                    txtDoS.Text = (gvRow.FindControl("lblDate") as Label).Text;
                    txtAmount.Text = (gvRow.FindControl("lblAmount") as Label).Text;
                    // Only Money_Transfer rows load an account into the form; the other branch
                    // leaves ddlAccount and hidAccountPrev as they were.
                    ddlAccount.Text = (gvRow.FindControl("lblAccount") as Label).Text;

                    hidLocationPrev.Value = ddlLocation.Text;
                    hidCategoryPrev.Value = ddlCategory.Text;
                    hidDescPrev.Value = ddlDesc.Text;
                    hidDosPrev.Value = txtDoS.Text;
                    hidAmountPrev.Value = txtAmount.Text;
                    hidAccountPrev.Value = ddlAccount.Text;
                }
                else
                {
                    hidSummaryID.Value = (gvRow.FindControl("lblSummaryID") as Label).Text;
                    ddlLocation.Text = (gvRow.FindControl("lblLocation") as Label).Text;
                    ddlCategory.Text = (gvRow.FindControl("lblCategory") as Label).Text;
                    txtDesc.Text = (gvRow.FindControl("lblDesc") as Label).Text;
                    txtDoS.Text = (gvRow.FindControl("lblDate") as Label).Text;
                    txtAmount.Text = (gvRow.FindControl("lblAmount") as Label).Text;

                    hidLocationPrev.Value = ddlLocation.Text;
                    hidCategoryPrev.Value = ddlCategory.Text;
                    hidDescPrev.Value = txtDesc.Text;
                    hidDosPrev.Value = txtDoS.Text;
                    hidAmountPrev.Value = txtAmount.Text;
                }
                
                // Switches the form into edit mode: Save is hidden so the next submit goes through
                // Update, which swaps the buttons back.
                btnSave.Visible = false;
                btnUpdate.Visible = true;
            }
            catch(Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }

        /// <summary>
        /// Soft-deletes the clicked row by setting IsActive to 0 for its SummaryID. Find no longer
        /// lists the row, but it stays in the table. The grid is then reloaded for the same hidDate
        /// day.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Button button = sender as Button;
                GridViewRow gvRow = button.NamingContainer as GridViewRow;
                SqlCommand command = new SqlCommand();
                command.CommandText = "update Summary set IsActive=0 where SummaryID=@SummaryID";
                command.Parameters.AddWithValue("@SummaryID", (gvRow.FindControl("lblSummaryID") as Label).Text);
                command.Connection = con;
                con.Open();
                command.ExecuteNonQuery();
                // Closed before calling btnFind_Click, because that method opens the same
                // connection itself.
                con.Close();
                btnFind_Click(null, null);
                ClearControls();
                // Set last, so it overwrites any error text the refresh may have written.
                lblMessage.Text = "Deleted Successfully.";
            }
            catch(Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
            finally
            {
                if (con.State == System.Data.ConnectionState.Open)
                    con.Close();
            }
        }

        /// <summary>
        /// Saves an edit in two steps. First it writes a history row to UpdateDetails, holding the
        /// values captured at Edit time (the hidden Prev fields) plus DateTime.Now. Then it updates
        /// the Summary row keyed by hidSummaryID with the current form values. The two commands run
        /// separately, so if the second fails, the history row is already stored. The branch
        /// follows the category selected now, not the one captured at Edit.
        /// </summary>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if(ddlCategory.Text=="Money_Transfer")
                {
                    SqlCommand command = new SqlCommand(); 
                    command.CommandText = "insert into UpdateDetails (SummaryId,SummaryLocation,SummaryCategory,SummaryDescription,SummaryDate,SummaryAmount,Account,UpdateDate) values (@SummaryID, @SummaryLocation,@SummaryCategory,@SummaryDescription,@SummaryDate,@SummaryAmount,@Account, @updateddate)";
                    command.Parameters.AddWithValue("@SummaryID", hidSummaryID.Value);
                    command.Parameters.AddWithValue("@SummaryLocation", hidLocationPrev.Value);
                    command.Parameters.AddWithValue("@SummaryCategory", hidCategoryPrev.Value);
                    command.Parameters.AddWithValue("@SummaryDescription", hidDescPrev.Value);
                    command.Parameters.AddWithValue("@SummaryDate", hidDosPrev.Value);
                    command.Parameters.AddWithValue("@SummaryAmount", hidAmountPrev.Value);
                    command.Parameters.AddWithValue("@Account", hidAccountPrev.Value);
                    // DateTime.Now is the web server's local time, not the database server's.
                    command.Parameters.AddWithValue("@updateddate", DateTime.Now);

                    command.Connection = con;
                    con.Open();
                    command.ExecuteNonQuery();
                    con.Close();
                    btnUpdate.Visible = false;
                    btnSave.Visible = true;

                    // Applies the new form values; for Money_Transfer the account also comes from
                    // ddlAccount.
                    SqlCommand updateCommand = new SqlCommand();
                    updateCommand.CommandText = "update Summary set SummaryLocation=@SummaryLocation,SummaryCategory=@SummaryCategory," +
                        "SummaryDescription=@SummaryDescription,SummaryDate=@SummaryDate,SummaryAmount=@SummaryAmount, Account=@Account " +
                        "where SummaryID=@SummaryID";
                    updateCommand.Parameters.AddWithValue("@SummaryID", hidSummaryID.Value);
                    updateCommand.Parameters.AddWithValue("@SummaryLocation", ddlLocation.Text);
                    updateCommand.Parameters.AddWithValue("@SummaryCategory", ddlCategory.Text);
                    updateCommand.Parameters.AddWithValue("@SummaryDescription", ddlDesc.Text);
                    updateCommand.Parameters.AddWithValue("@SummaryDate", txtDoS.Text);
                    updateCommand.Parameters.AddWithValue("@SummaryAmount", txtAmount.Text);
                    updateCommand.Parameters.AddWithValue("@Account", ddlAccount.Text);
                    updateCommand.Connection = con;
                    con.Open();
                    updateCommand.ExecuteNonQuery();
                    con.Close();
                    btnUpdate.Visible = false;
                    btnSave.Visible = true;
                    // Refreshes the grid for the hidDate day so the edited row shows its new
                    // values. The connection was closed just above, as the Find handler requires.
                    btnFind_Click(null, null);
                    ClearControls();
                    lblMessage.Text = "Updated Successfully.";
                }
                else
                {
                    // Rows that are not Money_Transfer leave Account out of both the history
                    // insert and the update, so the stored account does not change.
                    SqlCommand command = new SqlCommand();
                    command.CommandText = "insert into UpdateDetails (SummaryId,SummaryLocation,SummaryCategory,SummaryDescription,SummaryDate,SummaryAmount,UpdateDate) values (@SummaryID, @SummaryLocation,@SummaryCategory,@SummaryDescription,@SummaryDate,@SummaryAmount, @updateddate)";
                    command.Parameters.AddWithValue("@SummaryID", hidSummaryID.Value);
                    command.Parameters.AddWithValue("@SummaryLocation", hidLocationPrev.Value);
                    command.Parameters.AddWithValue("@SummaryCategory", hidCategoryPrev.Value);
                    command.Parameters.AddWithValue("@SummaryDescription", hidDescPrev.Value);
                    command.Parameters.AddWithValue("@SummaryDate", hidDosPrev.Value);
                    command.Parameters.AddWithValue("@SummaryAmount", hidAmountPrev.Value);
                    command.Parameters.AddWithValue("@updateddate", DateTime.Now);

                    command.Connection = con;
                    con.Open();
                    command.ExecuteNonQuery();
                    con.Close();
                    btnUpdate.Visible = false;
                    btnSave.Visible = true;

                    SqlCommand updateCommand = new SqlCommand();
                    updateCommand.CommandText = "update Summary set SummaryLocation=@SummaryLocation,SummaryCategory=@SummaryCategory," +
                        "SummaryDescription=@SummaryDescription,SummaryDate=@SummaryDate,SummaryAmount=@SummaryAmount " +
                        "where SummaryID=@SummaryID";
                    updateCommand.Parameters.AddWithValue("@SummaryID", hidSummaryID.Value);
                    updateCommand.Parameters.AddWithValue("@SummaryLocation", ddlLocation.Text);
                    updateCommand.Parameters.AddWithValue("@SummaryCategory", ddlCategory.Text);
                    updateCommand.Parameters.AddWithValue("@SummaryDescription", txtDesc.Text);
                    updateCommand.Parameters.AddWithValue("@SummaryDate", txtDoS.Text);
                    updateCommand.Parameters.AddWithValue("@SummaryAmount", txtAmount.Text);
                    updateCommand.Connection = con;
                    con.Open();
                    updateCommand.ExecuteNonQuery();
                    con.Close();
                    btnUpdate.Visible = false;
                    btnSave.Visible = true;
                    btnFind_Click(null, null);
                    ClearControls();
                    lblMessage.Text = "Updated Successfully.";
                }
            }
            catch(Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
            finally
            {
                if (con.State == System.Data.ConnectionState.Open)
                    con.Close();
            }
        }

        /// <summary>
        /// Response.Redirect ends the current response, so nothing placed after it would run.
        /// </summary>
        protected void btnReport_Click(object sender, EventArgs e)
        {
            Response.Redirect("Report.aspx");
        }

        /// <summary>
        /// ClearControls is not wrapped in a try block here, so any exception it rethrows goes to
        /// the page's normal error handling.
        /// </summary>
        protected void btnClear_Click(object sender, EventArgs e)
        {
            ClearControls();
        }

        protected void ddlCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
    }
}
