/*
 * Handles voucher commands by first offering each request to a chain of extra handlers and then,
 * if none of them succeeds and the result is still Undo, sending it to a per-command method. Each
 * command method opens a connection through the base class, does its work, writes Success or Fail
 * with the exception into the shared context, and closes the connection in a finally block.
 * OnLoad, OnSave and OnPosting rely on the public Load and Save methods, which extend the base
 * class's load and save with the voucher header row and its journal lines. List and Search build a
 * filtered, paged SQL batch and return one page of vouchers plus a page count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient ;
using System.Data;

namespace System.Entity.Transaction.Voucher
{
  public class Handler: System.Entity.Transaction.Handler , Infrastructure .IHandler 
  {
      /// <summary>
      /// Backing list for the handler chain; it stays null until the IHandlerCollection getter is
      /// first read, so Execute can skip the chain without allocating anything.
      /// </summary>
      List<Infrastructure.IHandler> m_IHandlerCollection;
      List<Infrastructure.IHandler> Infrastructure.IHandler.IHandlerCollection
      {
          get 
          {
              // Created lazily on first access, so callers can add handlers through the property
              // without setting it up first.
              if (m_IHandlerCollection == null) m_IHandlerCollection = new List<Infrastructure.IHandler>();
              return m_IHandlerCollection;
          }
      }

      /// <summary>
      /// Entry point: the chain runs first, and the built-in dispatch only runs when the context
      /// result is still Undo afterwards.
      /// </summary>
      Infrastructure.Context Infrastructure.IHandler.Execute(Infrastructure.Context context)
      {
          // Any entity that is not a voucher General is returned untouched, leaving the context
          // for other handlers to process.
          if(!(context.Entity is General) )return context ;

          #region 处理链对象执行上下文
          // The field is read directly rather than through the property, so an unused chain is
          // never allocated here.
          if (m_IHandlerCollection != null)
          {
              foreach (Infrastructure.IHandler h in m_IHandlerCollection)
              {
                  // The first chained handler whose returned context reports Success ends
                  // processing, and the handlers after it are never called.
                  if (h.Execute(context).Result == Infrastructure.CommandResult.Success) return context;
              }
          }
          #endregion

          // A chained handler that set the result to Fail or anything else besides Undo also stops
          // the dispatch below, so the context is returned as that handler left it.
          if (context.Result == Infrastructure.CommandResult.Undo)
              switch (context.Command)
              {
                  // These commands need no voucher-specific work here, so the result stays Undo
                  // for the caller.
                  case Infrastructure.CommandType.Load:
                  case Infrastructure.CommandType.Initial:
                  case Infrastructure.CommandType.Options:
                  case Infrastructure.CommandType.Tracks:
                      break;
                  case Infrastructure.CommandType.Create:
                      context = OnCreate(context);
                      break;
                  // Editing, selecting and refreshing all reload the voucher from the database
                  // through the same path.
                  case Infrastructure.CommandType.LoadForEdit:
                  case Infrastructure.CommandType.Select:
                  case Infrastructure.CommandType.Refresh:
                      context = OnLoad(context) ;
                      break;
                  case Infrastructure.CommandType.Save:
                      context = OnSave(context);
                      break;
                  case Infrastructure.CommandType.Delete:
                      context = OnDelete(context);
                      break;
                  case Infrastructure.CommandType.List:
                  case Infrastructure.CommandType.Group:
                      context = OnList(context);
                      break;
                  case Infrastructure.CommandType.Search:
                      context = OnSearch(context);
                      break;
                  // Submit and Posting share one path, which posts through the base class and then
                  // reloads the voucher.
                  case Infrastructure.CommandType.Submit:
                  case Infrastructure.CommandType.Posting:
                      context = OnPosting(context);
                      break;
                  default:
                      break;
              }
          return context;
      }

      /// <summary>
      /// Deletes through the base class; when the base call returns false without throwing, the
      /// result keeps its incoming value rather than becoming Fail.
      /// </summary>
      Infrastructure.Context OnDelete(Infrastructure.Context context)
      {
          SqlConnection connection = null;
          try
          {
              // The cast throws InvalidCastException for a non-voucher entity, which the catch
              // below turns into a Fail result.
              System.Entity.Transaction.Voucher.General entity = (System.Entity.Transaction.Voucher.General)context.Entity;

              connection = OpenConnection(context);
              if (base.Delete(connection, context,false))
              {
                  context.Result = Infrastructure.CommandResult.Success;
              }
          }
          catch (Exception ex)
          {
              context.Result = Infrastructure.CommandResult.Fail;
              context.Exception = ex;
          }
          finally
          {
              // Runs on success and on failure, and also when OpenConnection threw and connection
              // is still null.
              CloseConnection(connection);
          }

          return context;

      }
      /// <summary>
      /// Posts the voucher and then re-reads it, so the returned data reflects the state after
      /// posting.
      /// </summary>
      Infrastructure.Context OnPosting(Infrastructure.Context context)
      {
          SqlConnection connection = null;
          try
          {
              connection = OpenConnection(context);
              if (base.Posting(connection, context))
              {
                  System.Entity.Transaction.Voucher.General data = (System.Entity.Transaction.Voucher.General)context.Entity;
                  // The reload needs the same connection; if Load returns false, Data is not set,
                  // but the result is still reported as Success because the posting itself worked.
                  if (Load(connection, data)) context.Data = data;
                  context.Result = Infrastructure.CommandResult.Success;
                  
              }
          }
          catch (Exception ex)
          {
              context.Result = Infrastructure.CommandResult.Fail;
              context.Exception = ex;
          }
          finally
          {
              CloseConnection(connection);
          }

          return context;
      }

      /// <summary>
      /// A null Parameter skips the query entirely but still reports Success, leaving context.Data
      /// as it was.
      /// </summary>
      Infrastructure.Context OnSearch(Infrastructure.Context context)
      {
          SqlConnection connection = null;
          try
          {
              connection = OpenConnection(context);
              if (context.Parameter != null)
              {
                  if (!Search(connection, context))
                  {
                      // Search only returns false by its own logic in no shown path, so in
                      // practice failures arrive as exceptions; both end in a Fail result.
                      throw new Exception("search data failed");
                  }
              }
              context.Result = Infrastructure.CommandResult.Success;
          }
          catch (Exception ex)
          {
              context.Result = Infrastructure.CommandResult.Fail;
              context.Exception = ex;
          }
          finally
          {
              CloseConnection(connection);
          }

          return context;
      }

     /// <summary>
     /// Same shape as OnSearch: with no Parameter list, nothing is queried and the result is still
     /// Success.
     /// </summary>
     Infrastructure.Context OnList(Infrastructure.Context context)
      {
          SqlConnection connection = null;
          try
          {
              connection = OpenConnection(context);
              if (context.Parameter != null)
              {
                  if (!List(connection, context))
                  {
                      throw new Exception("List data failed");
                  }
              }
              context.Result = Infrastructure.CommandResult.Success;
          }
          catch (Exception ex)
          {
              context.Result = Infrastructure.CommandResult.Fail;
              context.Exception = ex;
          }
          finally
          {
              CloseConnection(connection);
          }

          return context;
      }


     /// <summary>
     /// Builds a blank voucher in memory only; nothing is written until a later Save command.
     /// </summary>
     Infrastructure.Context OnCreate(Infrastructure.Context context)
     {
         try
         {
             System.Entity.Transaction.Voucher.General entity = new System.Entity.Transaction.Voucher.General();

             // Marked New so a later save can treat it as an insert rather than an update.
             entity.Dirty = System.Entity.Dirty.New;
             entity.Index = 0;
             entity.Word = "记";

             entity.Posting = false;
             // Owner and organization default to those of the current user, and the editor fields
             // below mirror the creator so a fresh voucher starts with one person on every role.
             entity.Employee = context.User.Employee;
             entity.EmployeeName = context.User.EmployeeName;
             entity.Organization = context.User.Organization;
             entity.OrganizationName = context.User.OrganizationName;
            entity.Creator = context.User.ID;
            entity.CreatorName = context.User.UserName;

            entity.Editor = entity.Creator;
            entity.EditorName = entity.CreatorName;

            context.Data = entity;
            context.Result = Infrastructure.CommandResult.Success;

         }
         catch (Exception ex)
         {
             context.Result = Infrastructure.CommandResult.Fail;
             context.Exception = ex;
         }

         return context;

     }

      /// <summary>
      /// On success Data points to the same entity object the caller supplied, now filled from the
      /// database.
      /// </summary>
      Infrastructure.Context OnLoad(Infrastructure.Context context)
     {
         SqlConnection connection = null;
         try
         {
             connection = OpenConnection(context);
             System.Entity.Transaction.Voucher.General entity = (System.Entity.Transaction.Voucher.General)context.Entity;
             // When Load returns false the result keeps its incoming value and Data is not set.
             if(Load(connection, entity))
             {
                 context.Data = entity;
                 context.Result = Infrastructure.CommandResult.Success;
             }
         }
         catch (Exception ex)
         {
             context.Result = Infrastructure.CommandResult.Fail;
             context.Exception = ex;
         }
         finally
         {
             CloseConnection(connection);
         }

         return context;

     }

      /// <summary>
      /// Stamps the current user as editor before saving, so the stored editor is always whoever
      /// issued the Save.
      /// </summary>
      Infrastructure.Context OnSave(Infrastructure.Context context)
      {
          SqlConnection connection = null;
          try
          {
              connection = OpenConnection(context);
              System.Entity.Transaction.Voucher.General entity = (System.Entity.Transaction.Voucher.General)context.Entity;
              System.Entity.User.General user = context.User;
              entity.Editor = user.ID;
              entity.EditorName =user.Name;
              // No transaction is passed, so Save opens, commits or rolls back its own transaction
              // on this connection.
              if (Save(connection, entity))
              {
                  context.Result = Infrastructure.CommandResult.Success;
              }
          }
          catch (Exception ex)
          {
              context.Result = Infrastructure.CommandResult.Fail;
              context.Exception = ex;
          }
          finally
          {
              CloseConnection(connection);
          }

          return context;

      }

      /// <summary>
      /// Returns one page of non-grouping vouchers, either for one day or under a given parent,
      /// filtered by the user's data scope, and adds the total page count to the parameter list.
      /// </summary>
      bool List(SqlConnection connection, Infrastructure.Context context)
      {
          try
          {
              List<General> _list=new List<General >();

              System.Entity.Transaction.Voucher.General entity = (System.Entity.Transaction.Voucher.General)context.Entity;
              // The context entity is loaded first to check it; if it is stored as deleted,
              // listing stops with an exception that OnList turns into a Fail result.
              if (Load(connection, entity) && entity.Deleted) throw new Exception("本对象已经被删除,无法浏览");
              
              // Parameter must be a list of key/value pairs; a missing key yields a default pair
              // whose Value is null, which the casts and parses below depend on.
              List<KeyValuePair<string, object>> par = (List<KeyValuePair<string, object>>)context.Parameter;
              KeyValuePair<string, object> kvp_PageIndex = par.Find(i=>i.Key=="PageIndex");
              KeyValuePair<string, object> kvp_PageSize = par.Find(i => i.Key == "PageSize");
              KeyValuePair<string, object> kvp_Date = par.Find(i => i.Key == "Date");
              KeyValuePair<string, object> kvp_WithFields = par.Find(i => i.Key == "WithFields");

              // Val converts the page index whatever its boxed type, so the directory is loaded
              // only when the first page is requested, for example when PageIndex is 1 or "1".
              if(Microsoft.VisualBasic.Conversion.Val(kvp_PageIndex.Value)==1 )
              {
                  context.Value = LoadDirectory(connection, (System.Entity.Transaction.Voucher.General)context.Entity);
              }

              // Inner query picks only visible, undeleted, non-grouping rows whose namespace
              // starts with the entity's namespace; charindex equal to 1 means a prefix match.
              string sql0 = "select a.id,a.[datetime] from [system.entity.transaction.Voucher].[view] a ";
              sql0 += " where a.[deleted]=0 and a.[visible]=1 and a.[grouping]=0 ";
              sql0 += " and charindex(@namespace,[Namespace])=1";
              
              // Without an ID the listing is by date; with an ID it lists the children of that
              // parent and ignores Date.
              if (string.IsNullOrEmpty(entity.ID ))
              {
                  if (kvp_Date.Value != null)
                  {
                      // These two bounds cover exactly one calendar day: dateadd/datediff strips
                      // the time, so a Date of 10:30 on a day matches from that day's midnight up
                      // to, but not including, the next midnight.
                      sql0 += " and [datetime]>=dateadd(d,datediff(d,0,@date),0)";
                      sql0 += " and [datetime]<dateadd(d,datediff(d,0,@date)+1,0)";
                  }
              }
              else
              {
                  sql0 += " and [parent]=@id ";
              }

              // Organization scope shows rows from the user's organization or its descendants,
              // rows with no organization, shared rows, and rows listed for this user in the
              // visibility table.
              if (context.User.DataScope == User.DataScope.Organization)
              {
                  sql0 += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                  sql0 += " or [organization]='' or shared=1 ";
                  sql0 += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                  sql0 += " )";
              }
              // Individual scope narrows visibility to the user's own employee rows plus the same
              // unowned, shared and explicitly visible rows.
              if (context.User.DataScope == User.DataScope.Individual)
              {
                  sql0 += " and ([employee]=@employee";
                  sql0 += " or [employee]='' or shared=1 ";
                  sql0 += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) ";
                  sql0 += " )";
              }

              SqlCommand sqlCmd0 = connection.CreateCommand();
              // The batch returns two result sets: the total match count first, then the rows of
              // the requested page.
              sqlCmd0.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
              // Bounds are zero-based offsets; for page 3 with size 20 the lower bound is 40 and
              // the upper is 60, so row numbers 41 to 60 survive the delete below.
              sqlCmd0.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
              sqlCmd0.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
              // The identity column numbers matches in descending date order, and that numbering
              // defines which rows fall on each page.
              sqlCmd0.CommandText += " insert into @indextable (id) select id  from (" + sql0 + ") a order by [datetime] desc";
              // Read immediately after the insert, so it holds the number of matching rows before
              // paging trims the table.
              sqlCmd0.CommandText += " select @@rowcount ";
              sqlCmd0.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
              sqlCmd0.CommandText += " select a.* from  [system.entity.transaction.Voucher].[view] a,@indextable idx ";
              sqlCmd0.CommandText += " where a.id=idx.id ";
              // The page is sorted again because joining with the table variable does not keep the
              // numbering order.
              sqlCmd0.CommandText += " order by a.[datetime] desc,a.sn,a.[grouping] desc,a.[index]";

              // @id is always supplied even when the query does not use it; SQL Server accepts
              // unused parameters.
              sqlCmd0.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
              // @Date is added only when a date was given, matching the only case where the SQL
              // text refers to it.
              if (kvp_Date.Value != null) sqlCmd0.Parameters.Add("@Date", SqlDbType.DateTime).Value = kvp_Date.Value;
              if (context.User.DataScope == User.DataScope.Organization)
                  sqlCmd0.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
              if (context.User.DataScope == User.DataScope.Individual)
                  sqlCmd0.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = context.User.Employee;
              sqlCmd0.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value =context.User.ID;
              // PageIndex and PageSize are passed as boxed values; both must convert to int, or
              // the command fails.
              sqlCmd0.Parameters.Add("@pageindex", SqlDbType.Int).Value = kvp_PageIndex.Value;
              sqlCmd0.Parameters.Add("@pagesize", SqlDbType.Int).Value = kvp_PageSize.Value;
              sqlCmd0.Parameters.Add("@namespace", SqlDbType.NVarChar,-1).Value = entity.Namespace;

              SqlDataReader sdr0 = sqlCmd0.ExecuteReader();
              if (sdr0.Read())
              {
                  int count = (int)sdr0[0];
                  // Integer division happens before the decimal cast, so Ceiling has no effect and
                  // the next line adds the partial page: 45 rows at size 20 gives 2, then 3.
                  int pagecount = (int)System.Math.Ceiling((decimal)(count / int.Parse(kvp_PageSize.Value.ToString())));
                  if (count % int.Parse(kvp_PageSize.Value.ToString()) != 0) pagecount++;
                  // With no matches the count is 0, and the page count is raised to 1 so callers
                  // always see at least one page.
                  if (pagecount < 1) pagecount = 1;
                  // The count is appended to the same list that is handed back through
                  // context.Parameter, so callers read it from there.
                  par.Add(new KeyValuePair<string,object>("PageCount",pagecount));
              }
              
              // The second result set holds the page rows; every mapped column must be non-null,
              // since the direct casts throw on DBNull.
              if (sdr0.NextResult())
              {
                  while (sdr0.Read())
                  {
                    // Grouping is fixed to false because the inner query already excludes grouping
                    // rows.
                    _list.Add(
                          new General ()
                          {
                              ID = (string)sdr0["ID"],
                              Name = (string)sdr0["Name"],
                              Namespace = (string)sdr0["Namespace"],
                              Datetime = (DateTime)sdr0["Datetime"],
                              SN = (int)sdr0["SN"],
                              CreatorName = (string)sdr0["CreatorName"],
                              EmployeeName = (string)sdr0["EmployeeName"],
                              Parent = (string)sdr0["Parent"],
                              Grouping = false,
                              Posting = (bool)sdr0["Posting"],
                              Amount = (decimal)sdr0["Amount"],
                              Auditor = (string)sdr0["Auditor"],
                              AuditorName = (string)sdr0["AuditorName"],
                              Creator = (string)sdr0["Creator"],
                              Employee = (string)sdr0["Employee"],
                              Organization = (string)sdr0["Organization"],
                              OrganizationName = (string)sdr0["OrganizationName"],
                              Word = (string)sdr0["Word"],
                              Attachments = (int)sdr0["Attachments"],
                              Index = (int)sdr0["index"],
                              Approved = (bool)sdr0["approved"]
                        });
                  }
              }
              sdr0.Close();

              context.Data = _list;
              
              context.Parameter = par;
              
              // WithFields must be present with a bool value; a missing key leaves Value null and
              // the unboxing cast throws.
              if ((bool )kvp_WithFields.Value ) context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
              
              return true;
          }
          catch
          {
              // Rethrown so OnList records the exception in the context.
              throw;
          }
      }

      /// <summary>
      /// Like List, but matches a keyword against name, number or ID, or restricts to a parent's
      /// children, and it neither checks the entity's deleted flag nor loads a directory.
      /// </summary>
      bool Search(SqlConnection connection, Infrastructure.Context context)
      {
          try
          {
              List<General> _list=new List<General >();
              System.Entity.Transaction.Voucher.General entity = (System.Entity.Transaction.Voucher.General)context.Entity;
              List<KeyValuePair<string, object>> par = (List<KeyValuePair<string, object>>)context.Parameter;
              KeyValuePair<string, object> kvp_PageIndex = par.Find(i=>i.Key=="PageIndex");
              KeyValuePair<string, object> kvp_PageSize = par.Find(i => i.Key == "PageSize");
              KeyValuePair<string, object> kvp_Date = par.Find(i => i.Key == "Date");
              KeyValuePair<string, object> kvp_WithFields = par.Find(i => i.Key == "WithFields");
              KeyValuePair<string, object> kvp_Keyword = par.Find(i => i.Key == "Keyword");
              KeyValuePair<string, object> kvp_IncludeAll = par.Find(i => i.Key == "IncludeAll");

              string sql0 = "select a.id,a.[datetime] from [system.entity.transaction.voucher].[view] a ";
              // The grouping condition sits inside an SQL comment, so grouping rows are included
              // here, unlike List.
              sql0 += " where a.[deleted]=0 and a.[visible]=1 /*and a.[grouping]=0*/ ";
              sql0 += " and charindex(@namespace,a.[Namespace])=1";
              
              // A keyword takes priority: it searches across the whole namespace and ignores the
              // parent restriction.
              if(kvp_Keyword .Value  !=null)
              {
                sql0 += " and (";
                // Name matches anywhere as a substring, while number and ID must match the keyword
                // exactly.
                sql0 += "     a.[name]    like '%'+@keyword+'%' ";
                sql0 += "  or a.[no]      =  @keyword ";
                sql0 += "  or a.[id] = @keyword ";
                sql0 += ")";
              }
              else if (kvp_IncludeAll.Value == null && (!string.IsNullOrEmpty(entity.ID)))
              {
                  sql0 += " and [parent]=@id ";
              }
              
              if (context.User.DataScope == User.DataScope.Organization)
              {
                  sql0 += " and ([organization] in (select id from [System.Entity].[Descendant](@organization,-1))";
                  sql0 += " or [organization]='' or shared=1 ";
                  sql0 += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid)";
                  sql0 += " )";
              }
              if (context.User.DataScope == User.DataScope.Individual)
              {
                  sql0 += " and ([employee]=@employee";
                  sql0 += " or [employee]='' or shared=1 ";
                  sql0 += " or [ID] in (select EntityID from [system.entity].[visibility] where userid =@userid) ";
                  sql0 += " )";
              }

              SqlCommand sqlCmd0 = connection.CreateCommand();
              sqlCmd0.CommandText = " declare @PageLowerBound int,@PageUpperBound int ";
              sqlCmd0.CommandText += " select @PageLowerBound=(@pageindex-1)*@pagesize,@PageUpperBound=@PageLowerBound+@pagesize ";
              sqlCmd0.CommandText += " declare @indextable table(rownumber int identity(1,1),id guid) ";
              sqlCmd0.CommandText += " insert into @indextable (id) select id  from (" + sql0 + ") a order by [datetime] desc";
              sqlCmd0.CommandText += " select @@rowcount ";
              sqlCmd0.CommandText += " delete from @indextable where rownumber<=@PageLowerBound or rownumber>@PageUpperBound ";
              sqlCmd0.CommandText += " select a.* from  [system.entity.transaction.voucher].[view] a,@indextable idx ";
              sqlCmd0.CommandText += " where a.id=idx.id ";
              // Page rows come back grouping rows first, then by index, not by date; the paging
              // itself still uses descending date.
              sqlCmd0.CommandText += " order by a.[grouping] desc,a.[index]";

              sqlCmd0.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
              sqlCmd0.Parameters.Add("@pageindex", SqlDbType.Int).Value = kvp_PageIndex.Value;
              sqlCmd0.Parameters.Add("@pagesize", SqlDbType.Int).Value = kvp_PageSize.Value;
              sqlCmd0.Parameters.Add("@namespace", SqlDbType.NVarChar, -1).Value = entity.Namespace;
              // @keyword is added only when a keyword exists, matching the only SQL branch that
              // uses it.
              if (kvp_Keyword.Value != null) sqlCmd0.Parameters.Add("@keyword", SqlDbType.NVarChar, -1).Value = kvp_Keyword.Value;
              if (context.User.DataScope == User.DataScope.Organization)
                  sqlCmd0.Parameters.Add("@organization", SqlDbType.NVarChar, 38).Value = context.User.Organization;
              if (context.User.DataScope == User.DataScope.Individual)
                  sqlCmd0.Parameters.Add("@employee", SqlDbType.NVarChar, 38).Value = context.User.Employee;
              sqlCmd0.Parameters.Add("@userid", SqlDbType.NVarChar, 38).Value = context.User.ID;

              SqlDataReader sdr0 = sqlCmd0.ExecuteReader();
              if (sdr0.Read())
              {
                  int count = (int)sdr0[0];
                  // Same page-count rule as List: 45 matches at size 20 gives 2 whole pages plus 1
                  // for the remainder, and zero matches is raised to 1.
                  int pagecount = (int)System.Math.Ceiling((decimal)(count / int.Parse(kvp_PageSize.Value.ToString())));
                  if (count % int.Parse(kvp_PageSize.Value.ToString()) != 0) pagecount++;
                  if (pagecount < 1) pagecount = 1;
                  par.Add(new KeyValuePair<string, object>("PageCount", pagecount));
              }

              if (sdr0.NextResult())
              {
                  while (sdr0.Read())
                  {
                    _list.Add(
                          new General()
                          {
                              ID = (string)sdr0["ID"],
                              Name = (string)sdr0["Name"],
                              Grouping = (bool)sdr0["Grouping"],
                              Namespace = (string)sdr0["Namespace"],
                              CreatorName = (string)sdr0["CreatorName"],
                              Parent = (string)sdr0["Parent"],
                              Posting = (bool)sdr0["Posting"],
                              Amount =(decimal)sdr0["Amount"],
                              Auditor = (string)sdr0["Auditor"],
                              AuditorName = (string)sdr0["AuditorName"],
                              Creator = (string)sdr0["Creator"],
                              Employee = (string)sdr0["Employee"],
                              Organization = (string)sdr0["Organization"],
                              OrganizationName = (string)sdr0["OrganizationName"],
                              Word = (string)sdr0["Word"],
                              Attachments = (int)sdr0["Attachments"],
                              Index = (int)sdr0["index"],
                              Approved = (bool)sdr0["approved"]
                          });
                  }
              }
              sdr0.Close();

              context.Data = _list;
              
              context.Parameter = par;
              
              // As in List, WithFields must hold a bool or the cast throws.
              if ((bool)kvp_WithFields.Value) context.Tag = LoadFields(connection, entity.ID, entity.Namespace, string.Empty);
              return true;
          }
          catch
          {
              throw;
          }
      }

      /// <summary>
      /// Fills the entity in place; true means the base record was found, even when no voucher
      /// header row exists.
      /// </summary>
      public bool Load(SqlConnection connection, General entity)
      {
          try
          {
              // The common transaction fields come from the base class; a false return there means
              // the record was not found.
              if (!base.Load(connection, (Transaction.General)entity)) return false;
              // Grouping entities have no voucher header or lines, so loading stops after the base
              // fields.
              if (entity.Grouping) return true;
              SqlCommand cmd = connection.CreateCommand();
              cmd.CommandType = System.Data.CommandType.Text;
              cmd.CommandText = "select * from [system.entity.transaction.voucher].[general] where [id]=@id";
              cmd.Parameters.Add("ID", System.Data.SqlDbType.NVarChar, 38).Value = entity.ID;
              using (SqlDataReader sdr = cmd.ExecuteReader())
              {
                  if (sdr.Read())
                  {
                      entity.ID = (string)sdr["ID"];
                      entity.Amount = (decimal)sdr ["amount"] ;
                      entity.Word = (string)sdr["word"] ;
                      
                      // The header reader must be closed before the same command runs again on
                      // this connection, since a connection allows only one open reader here.
                      sdr.Close();
                      // Lines are cleared before refilling, so repeated loads do not duplicate
                      // them; if no header row is found, the existing lines are kept.
                      entity.List.Clear();
                      // The command is reused with its existing id parameter, so the lines are
                      // looked up by the same voucher ID, in stored row order.
                      cmd.CommandText = "select * from [system.entity.transaction.voucher].[list] where [transaction]=@id  order by [rowno] asc";
                      using (SqlDataReader  _sdr = cmd.ExecuteReader())
                      {
                          while (_sdr.Read())
                          {
                              System.Entity.Transaction.Voucher.General.Journalize list = new General.Journalize();

                              list.ID = (string)_sdr["id"];
                              // Each line's Transaction is set to the voucher's ID rather than
                              // read from the row.
                              list.Transaction = entity.ID;
                              list.Reference = (string)_sdr["reference"];
                              list.Account = (string)_sdr["account"];
                              list.AccountName = (string)_sdr["accountname"];
                              list.Explanation = (string)_sdr["explanation"];
                              list.DC = (int)_sdr["dc"];
                              list.Amount = (decimal)_sdr["amount"];
                              list.TickOff = (bool)_sdr["tickoff"];
                              list.RowNo = (int)_sdr["rowno"];

                              entity.List.Add(list);
                          }
                          _sdr.Close();
                      }
                  }
              }
              return true;
          }
          catch (Exception ex)
          {
              throw ex;
          }
      }

      /// <summary>
      /// Saves the base record, the voucher header and all lines as one unit; a transaction passed
      /// in belongs to the caller, who must commit or roll it back.
      /// </summary>
      public bool Save(SqlConnection connection, General entity, SqlTransaction transaction = null)
      {
          bool ownsTransaction = false;
          try
          {
              // With no transaction supplied, this method opens its own and becomes responsible
              // for committing or rolling it back.
              if (transaction == null)
              {
                  transaction = connection.BeginTransaction();
                  ownsTransaction = true;
              }

              // Base fields are saved in the same transaction, so a later failure here also undoes
              // them when this method owns the transaction.
              if (!base.Save(connection, (Transaction.General)entity, transaction)) return false;
              // Grouping entities store only base fields; header and lines apply to ordinary
              // vouchers.
              if (!entity.Grouping)
              {
                  SqlCommand sqlCmd = connection.CreateCommand();
                  sqlCmd.Transaction = transaction;

                  sqlCmd.CommandType = System.Data.CommandType.StoredProcedure;
                  // The header update goes through a stored procedure that takes only the ID,
                  // amount and word.
                  sqlCmd.CommandText = "[system.entity.transaction.voucher].[update]";

                  sqlCmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = entity.ID;
                  sqlCmd.Parameters.Add("@amount", SqlDbType.Decimal).Value = entity.Amount;
                  sqlCmd.Parameters.Add("@word", SqlDbType.NVarChar, 100).Value = entity.Word;

                  sqlCmd.ExecuteNonQuery();

                  sqlCmd.CommandType = System.Data.CommandType.Text;

                  // Lines are replaced, not merged: all stored lines for the voucher are deleted
                  // and the current list is inserted again, so removed lines disappear.
                  sqlCmd.CommandText = "delete from [system.entity.transaction.voucher].[list] where [transaction]=@transaction";
                  // Parameters are cleared before each new statement because the command object is
                  // reused for every statement.
                  sqlCmd.Parameters.Clear();
                  sqlCmd.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value =entity.ID;
                  sqlCmd.ExecuteNonQuery();

                  int index = 0;
                  foreach (General.Journalize _LIST in entity.List)
                  {
                      index++;
                      sqlCmd.CommandText = "insert [system.entity.transaction.voucher].[list] ([id],[transaction],reference,account,accountname,explanation,dc,amount,tickoff,rowno) select @id,@transaction,@reference,@account,@accountname,@explanation,@dc,@amount,@tickoff,@rowno";
                      sqlCmd.Parameters.Clear();
                      sqlCmd.Parameters.Add("@id", SqlDbType.NVarChar, 38).Value = _LIST.ID;
                      // The transaction column comes from each line's own Transaction value, which
                      // Load sets to the voucher ID.
                      sqlCmd.Parameters.Add("@transaction", SqlDbType.NVarChar, 38).Value = _LIST.Transaction;
                      // A null reference is stored as an empty string.
                      sqlCmd.Parameters.Add("@reference", SqlDbType.NVarChar, 38).Value = _LIST.Reference ?? string.Empty;
                      sqlCmd.Parameters.Add("@account", SqlDbType.NVarChar, 38).Value = _LIST.Account;
                      sqlCmd.Parameters.Add("@accountname", SqlDbType.NVarChar, 100).Value = _LIST.AccountName;
                      sqlCmd.Parameters.Add("@explanation", SqlDbType.NVarChar, 100).Value = _LIST.Explanation;
                      sqlCmd.Parameters.Add("@dc", SqlDbType.Int).Value = _LIST.DC;
                      sqlCmd.Parameters.Add("@amount", SqlDbType.Decimal).Value = _LIST.Amount;
                      sqlCmd.Parameters.Add("@tickoff", SqlDbType.Bit).Value = _LIST.TickOff;
                      // Row numbers are renumbered from 1 in list order, ignoring each line's
                      // RowNo; three lines are stored as 1, 2 and 3.
                      sqlCmd.Parameters.Add("@rowno", SqlDbType.Int).Value = index;
                      sqlCmd.ExecuteNonQuery();
                  }
              }
              // Only a transaction opened here is committed; one passed in by the caller stays
              // open for the caller to finish.
              if (transaction != null & ownsTransaction) transaction.Commit();

              return true;
          }
          catch (Exception ex)
          {
              // Rolls back only a transaction this method opened, then rethrows so the calling
              // handler records the failure.
              if (transaction != null & ownsTransaction) transaction.Rollback();
              throw ex;
          }
      }


     
 }
}
