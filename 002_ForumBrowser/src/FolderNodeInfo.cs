    internal sealed partial class FolderNodeInfo
  {
    private string label;
    private int level;
    private Category category;
    public FolderNodeInfo(string label,int level,Category category) {SetLabel(label);SetLevel(level);SetCategory(category);}
    public string GetLabel() {return label;}
    public void SetLabel(string e) {label = e;}
    public int GetLevel() {return level;}
    public void SetLevel(int e) {level = e;}
    public Category GetCategory() {return category;}
    public void SetCategory(Category e) {category = e;}
    /// <summary>
    /// The stored format text receives the label as {0} and the level as {1}; a null label prints
    /// as empty.
    /// </summary>
    public string Describe() {return string.Format(StringResources.GetResourceString(-1017181015),GetLabel(),GetLevel());}
  }
