/*
 * Serves an image held in application state. The request's "id" query value is the key looked up
 * in HttpContext.Application. If an ImageHolder is found there, its Image is encoded and written
 * to the response. Holders not marked Reusable are removed after being served once, and the
 * response is then ended.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using System.Drawing;
using System.Drawing.Imaging;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Writes an image held in application state to the response.
    /// </summary>
    public class ImageRenderHandler:IHttpHandler, IRequiresSessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            // If the id parameter is absent, imageKey is null.
            string imageKey = context.Request.QueryString["id"];
            object obj = context.Application[imageKey];

            // When nothing is stored under the key, or the stored object is not an ImageHolder,
            // the handler writes nothing and leaves the response untouched.
            if(obj != null && obj is ImageHolder)
            {
                ImageHolder holder = obj as ImageHolder;

                Image image = holder.Image;
        
                // The image is encoded into a memory buffer in its stored format (RawFormat)
                // first, then copied to the response in one write. An image that can't be
                // encoded is answered with status 500 and no body.
                MemoryStream iStream = new MemoryStream();

                try
                {
                    image.Save(iStream,image.RawFormat);
                }
                catch(Exception ex)
                {
                    ex.ToString();
                    // Setting the stream to null is how the failure is recorded for the status and
                    // write checks below.
                    iStream = null;
                }

                if(iStream != null)
                {
                    context.Response.ContentType = "image";
                    iStream.WriteTo(context.Response.OutputStream);
                    iStream.Close();
                }

                context.ClearError();
                // A successful encode gives 200, and a failed one gives 500.
                context.Response.StatusCode = iStream != null ? 200 : 500;
                // A non-reusable holder is cleared through ImageHolder.ClearImage and removed from
                // application state. A later request with the same id then finds nothing and falls
                // through the type check above.
                if(!holder.Reusable)
                {
                    ImageHolder.ClearImage(holder.ImageKey);
                    context.Application.Remove(imageKey);
                }

                // Ending the response stops any further page or pipeline output from being
                // appended after the image bytes.
                context.Response.End();
            }
        }

        private string GetImageFormatString(ImageFormat format)
        {
            if(format == ImageFormat.Bmp)
                return "bmp";
            if(format == ImageFormat.Emf)
                return "bmp";
            if(format == ImageFormat.Exif)
                return "bmp";
            if(format == ImageFormat.Gif)
                return "bmp";
            if(format == ImageFormat.Icon)
                return "bmp";
            if(format == ImageFormat.Jpeg)
                return "bmp";
            if(format == ImageFormat.MemoryBmp)
                return "bmp";
            if(format == ImageFormat.Png)
                return "bmp";
            if(format == ImageFormat.Tiff)
                return "bmp";
            if(format == ImageFormat.Wmf)
                return "bmp";

            return "bmp";
        }

        private string GetGridID(string requestString)
        {
            int tildeIndex = requestString.IndexOf("~");
            return requestString.Substring(0,tildeIndex);
        }

        #region IHttpHandler Members

        [Syncfusion.Documentation.DocumentationExcludeAttribute()]
        public bool IsReusable
        {
            get
            {
                // Returning true lets ASP.NET reuse one handler instance across requests.
                // ProcessRequest keeps all its data in locals and application state, not in
                // instance fields.
                return true;
            }
        }
        #endregion
    }
}
