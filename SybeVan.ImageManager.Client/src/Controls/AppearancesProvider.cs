/*
 * Holds a set of named Infragistics appearances as a designer component, so a form can keep them
 * in its resources and read them back by key. The default collection is built with an image list
 * provider that returns a new empty ImageList on each request.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;

namespace SybeVan.ImageManager.Client.Controls
{
   public class AppearancesProvider : Component
   {
      #region Declare private members.

      private System.ComponentModel.IContainer components = null;
      /// <summary>
      /// The Appearances setter replaces this collection as a whole; the default stays only when
      /// nothing is assigned.
      /// </summary>
      private AppearancesCollection m_appearances = new AppearancesCollection( new EmptyImageListProvider() );

      #endregion

      #region Declare private classes.

      private class EmptyImageListProvider : Infragistics.Win.IImageListProvider
      {
         #region Accessors.

         public ImageList ImageList
         {
            get { return new ImageList(); }
         }

         #endregion
      }

      #endregion

      #region Constructor and Destructor.

      public AppearancesProvider()
      {
         InitializeComponent();
      }

      public AppearancesProvider( IContainer container )
      {
         // Adding the component to the container makes it disposed along with its owner.
         container.Add( this );
         InitializeComponent();
      }

      #endregion

      #region Accessors.

      public AppearancesCollection Appearances
      {
         get { return m_appearances; }
         set { m_appearances = value; }
      }

      #endregion

      protected override void Dispose( bool disposing )
      {
         if ( disposing && components != null )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      private void InitializeComponent()
      {
         components = new System.ComponentModel.Container();
      }
   }
}
