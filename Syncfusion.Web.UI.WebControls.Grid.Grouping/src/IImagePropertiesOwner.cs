namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Owner of image properties that can resolve the folder its images come from.
    /// </summary>
    interface IImagePropertiesOwner : IPropertiesCollectionOwner
    {
	/// <summary>
	/// Gets the resolved image files path.
	/// </summary>
	/// <returns></returns>
		string GetResolvedImageFilesPath();
        /// <summary>
	/// Gets the (virtual) path to the folder containing the product images.
	/// </summary>
	/// <value>The image files path.</value>
	string ImageFilesPath 
	{ 
		get; 
	}
		
		
    }
}
