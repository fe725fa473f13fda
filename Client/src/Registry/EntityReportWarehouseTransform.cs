/*
 * Defines the permission group for one report: four child settings that allow viewing or exporting
 * its detail and summary tables. Each child entity's ID is filled in lazily from the name of the
 * property that exposes it. The constructor reads each property once, so the ID is fixed before
 * the child is named, given a default value, given this node as Parent and added to Children. The
 * explicit IEntity members forward to the inherited Entity members.
 */
using System.Collections.Generic;

namespace Client.Registry
{
  public class EntityReportWarehouseTransform : Entity, IEntity
  {
    /// <summary>
    /// The ID is filled on the first read. Frame 0 is this getter, whose runtime name is
    /// get_AllowDetail, so Substring(4) drops the get_ prefix. The ID then becomes the runtime type
    /// name plus .AllowDetail, for example
    /// Client.Registry.EntityReportWarehouseTransform.AllowDetail. Later reads skip the stack walk
    /// because the ID is no longer empty.
    /// </summary>
    public Entity AllowDetail
    {
      get {
        if (string.IsNullOrEmpty(_AllowDetail.ID)) {
          string methodName = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
          methodName = methodName.Substring(4);
          _AllowDetail.ID = GetType().ToString() + "." + methodName;
        }
        return _AllowDetail;
      }
    }
    /// <summary>
    /// Uses the same lazy ID scheme as AllowDetail, which gives the suffix .AllowGather.
    /// </summary>
    public Entity AllowGather
    {
      get {
        if (string.IsNullOrEmpty(_AllowGather.ID)) {
          string methodName = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
          methodName = methodName.Substring(4);
          _AllowGather.ID = GetType().ToString() + "." + methodName;
        }
        return _AllowGather;
      }
    }
    /// <summary>
    /// Uses the same lazy ID scheme, which gives the suffix .AllowExportDetail.
    /// </summary>
    public Entity AllowExportDetail
    {
      get {
        if (string.IsNullOrEmpty(_AllowExportDetail.ID)) {
          string methodName = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
          methodName = methodName.Substring(4);
          _AllowExportDetail.ID = GetType().ToString() + "." + methodName;
        }
        return _AllowExportDetail;
      }
    }
    /// <summary>
    /// Uses the same lazy ID scheme, which gives the suffix .AllowExportGather.
    /// </summary>
    public Entity AllowExportGather
    {
      get {
        if (string.IsNullOrEmpty(_AllowExportGather.ID)) {
          string methodName = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
          methodName = methodName.Substring(4);
          _AllowExportGather.ID = GetType().ToString() + "." + methodName;
        }
        return _AllowExportGather;
      }
    }

    /// <summary>
    /// These backing entities exist before the constructor body runs, so the getters can write IDs
    /// into them.
    /// </summary>
    private Entity _AllowDetail = new Entity();
    private Entity _AllowGather = new Entity();
    private Entity _AllowExportDetail = new Entity();
    private Entity _AllowExportGather = new Entity();

    public EntityReportWarehouseTransform()
    {
      ID = GetType().ToString();
      // Name must be set before the children are built, because each child's name is a prefix
      // followed by this Name.
      Name = "组装拆卸单";
      Grouping = true;

      // Reading the property sets the ID as a side effect, and assigning it back to the same field
      // keeps that value.
      _AllowDetail.ID = AllowDetail.ID;
      _AllowDetail.Name = "允许查看" + Name + "明细表";
      // Both view settings default to true, while the two export settings below default to false.
      _AllowDetail.Value = true;
      _AllowDetail.Parent = this;
      Children.Add(_AllowDetail);

      _AllowGather.ID = AllowGather.ID;
      _AllowGather.Name = "允许查看" + Name + "汇总表";
      _AllowGather.Value = true;
      _AllowGather.Parent = this;
      Children.Add(_AllowGather);

      _AllowExportDetail.ID = AllowExportDetail.ID;
      _AllowExportDetail.Name = "允许导出" + Name + "明细表";
      _AllowExportDetail.Value = false;
      _AllowExportDetail.Parent = this;
      Children.Add(_AllowExportDetail);

      _AllowExportGather.ID = AllowExportGather.ID;
      _AllowExportGather.Name = "允许导出" + Name + "汇总表";
      _AllowExportGather.Value = false;
      _AllowExportGather.Parent = this;
      Children.Add(_AllowExportGather);
    }

    /// <summary>
    /// These explicit IEntity members forward to the inherited Entity members, so interface callers
    /// read and write the same state.
    /// </summary>
    string IEntity.ID
    {
      get { return ID; }
      set { ID = value; }
    }
    string IEntity.Name
    {
      get { return Name; }
      set { Name = value; }
    }
    bool IEntity.Grouping
    {
      get { return Grouping; }
      set { Grouping = value; }
    }
    object IEntity.Value
    {
      get { return Value; }
      set { Value = value; }
    }
    IEntity IEntity.Parent
    {
      get { return Parent; }
      set { Parent = value; }
    }
    List<IEntity> IEntity.Children
    {
      get { return Children; }
    }
  }
}
