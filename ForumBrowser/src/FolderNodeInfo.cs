    internal sealed partial class FolderNodeInfo
  {
    /// <summary>
    /// The kind of folder a tree node stands for: the static folders, or a site of the tree.
    /// </summary>
    public enum FolderType {Statistics, Running, Stopped, TreeView}
    private string label;
    private int count;
    private FolderType category;
    public FolderNodeInfo(string label,int count,FolderType category) {SetLabel(label);SetCount(count);SetCategory(category);}
    public string GetDomain() {return label;}
    public void SetLabel(string label) {this.label = label;}
    public int GetCount() {return count;}
    public void SetCount(int count) {this.count = count;}
    public FolderType GetFolderType() {return category;}
    public void SetCategory(FolderType category) {this.category = category;}
    /// <summary>
    /// The stored format text receives the label as {0} and the count as {1}; a null label prints
    /// as empty.
    /// </summary>
    public string GetString() {return string.Format(StringResources.GetResourceString(-1017181015),GetDomain(),GetCount());}
  }
