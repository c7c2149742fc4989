namespace Cysano.Maui.LiteDB {
    
    
    /// <summary>
    ///  A helper class to get to R.java file.
    /// </summary>
    public class Resource : global::_Microsoft.Android.Resource.Designer.Resource {
        
        public Resource() {
        }
    }
}
