namespace ZALMERA.Model.ModelChimPlus
{
    /// <summary>
    /// None is zero, so a marker that was never given a reason counts as not excluded.
    /// </summary>
    public enum MarkerExclusionReason
    {
        None,                    
        InitiallyUninformative,  
        SystemExcluded,          
        NoValidReads,            
        UserExcluded            
    }
}
