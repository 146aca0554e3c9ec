namespace Infragistics.Win.UltraWinTabbedMdi
{
    /// <summary>
    /// A class that implements the SplitterBarControl objects used by the UltraTabbedMdiManager. 
    /// </summary>
    /// <remarks>
    /// <p class="body">The <b>SplitterBarControl</b> object extends the <b>UltraControlBase</b> object. In addition to the properties, methods and events it inherits from the base classes, it represents a splitter bar drawn in <b>UltraTabbedMdiManager</b> to represent draw indicator areas, as well as splitter bars between tabbed MDI windows.</p>
    /// </remarks>
    [System.ComponentModel.DefaultEvent("SplitterMove")]
    [System.ComponentModel.DefaultProperty("Orientation")]
    [System.ComponentModel.ToolboxItem(false)]
    public class SplitterBarControl : UltraControlBase, Infragistics.Win.Layout.ILayoutItem
	{
		#region Private/Internal Vars

		private IUltraControl	ultraControl;

		// AppearanceHolder for the Appearance property.
		private AppearanceHolder	appearanceHolder;

		// UIElementBorderStyle for the BorderStyle property.
		private UIElementBorderStyle borderStyle;

		// Orientation for the Orientation property.
      private System.Windows.Forms.Orientation orientation = System.Windows.Forms.Orientation.Vertical;
      private const System.Windows.Forms.Orientation OrientationDefault = System.Windows.Forms.Orientation.Vertical;

		// Hold a reference to the ControlUIElement.
		private SplitterControlUIElement	controlUIElement = null;

		// A subscriber that is hooked up to SubObjectPropChange 
		// events to catch property changes on sub objects.
      private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		// Hold onto AppearanceHolder callback. This callback is invoked 
		// when the ResolveAppearance method is invoked to obtain the
		// cumulative set of appearance properties for this particular object.
      private ResolveAppearanceCallback resolveAppearanceCallback  = null;

		// Hold on to cursor stream
		private System.IO.Stream cursorStream = null;

		// Hold on splitter cursor
		private System.Windows.Forms.Cursor currentCursor = null;		

		private bool suppressLeadingEdge;

		// Stores the areas of sibling splitters that overlap this control.
		private System.Collections.ArrayList intersectionList;
		#endregion //Private/Internal Vars
		
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public SplitterBarControl() : base()
		{
			// These styles make the bar a mouse-only control: the control handles mouse messages
			// itself, double clicks arrive as single clicks, resizing triggers a full repaint, and
			// the bar never takes focus.
			this.SetStyle( System.Windows.Forms.ControlStyles.StandardDoubleClick, false );
			this.SetStyle( System.Windows.Forms.ControlStyles.UserMouse, true );
			this.SetStyle( System.Windows.Forms.ControlStyles.ResizeRedraw, true );
			this.SetStyle( System.Windows.Forms.ControlStyles.Selectable, false );
		}

		/// <summary>
		/// Constructor that initializes the owner UltraControl for this UltraControlBase
		/// </summary>
		/// <param name="ultraControl">Instance of the Control that owns this UltraControlBase</param>
		public SplitterBarControl( IUltraControl ultraControl ) : this()
		{
			this.ultraControl = ultraControl;
		}

		#endregion //Constructors
   
		#region Public Properties

		#region IsDragging

		/// <summary>
		/// Gets whether the user is dragging to resize.
		/// </summary>
		/// <remarks>
		/// <para class="body">The SplitterBarControl determines if the splitter bar is currently being dragged and returns an appropriate value.</para>
		/// <para class="body"><see cref="StartDrag()"/> method programmatically begins the drag operation and <see cref="EndDrag"/> method terminates the drag operation.</para>
		/// </remarks>
		/// <seealso cref="StartDrag()"/> <seealso cref="EndDrag"/>
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[System.ComponentModel.Browsable( false )]
		public bool IsDragging
		{
			get
			{
				// Before the UI element is first requested, no drag can have started, so this
				// property reports false instead of creating the element.
				if ( null == this.controlUIElement )
					return false;
				return this.controlUIElement.IsDragging;
			}
		}

		#endregion // IsDragging

		#region Orientation

		/// <summary>
		/// Gets or sets the orientation of the SplitterBarControl.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>Orientation</b> property determines how the splitter bar responds to user dragging, and also defines how the splitter and its accompanying cursor is oriented. When this property is set to <b>Vertical</b>, the SplitterBarControl traps for mouse movements along a vertical axis. When set to <b>Horizontal</b>, the SplitterBarControl traps for mouse movements along a horizontal axis.</para>
		/// </remarks>
		[ Infragistics.Shared.LocalizedCategory( "LC_Behavior" ) ]
		[ Infragistics.Shared.LocalizedDescription( "LD_SplitterBarControl_P_Orientation" ) ]
		[ System.ComponentModel.DefaultValue( System.Windows.Forms.Orientation.Vertical ) ]
		public System.Windows.Forms.Orientation Orientation
		{
			get
			{ 
				return this.orientation;
			}

			set
			{
				if ( this.orientation == value )
					return;

				if ( !System.Enum.IsDefined( typeof( System.Windows.Forms.Orientation ), value ) )
				{
					throw new System.ComponentModel.InvalidEnumArgumentException(Shared.SR.GetString("LE_V2_Exception_8"),(int)value, typeof(System.Windows.Forms.Orientation));
				}
				
				this.orientation = value;
				// The cached cursor was built for the old orientation; disposing it here makes
				// CurrentSplitterCursor load the other resize cursor on next use.
				this.DestroyCursor( );
			
				this.NotifyPropChange( SplitterBarPropertyIds.Orientation );
			}
		}

		#endregion // Orientation

		#region BorderStyle

		/// <summary>
		/// Determines the border style of the Splitter.
		/// </summary>
		[ Infragistics.Shared.LocalizedCategory( "LC_Appearance" ) ]
		[ Infragistics.Shared.LocalizedDescription( "LD_SplitterBarControl_P_BorderStyle" ) ]
		[ System.ComponentModel.DefaultValue( UIElementBorderStyle.Default ) ]
		public UIElementBorderStyle BorderStyle
		{
			get
			{ 
				return this.borderStyle;
			}

			set
			{
				if ( this.borderStyle == value )
					return;
				
				// Validate the enum.
				if ( !System.Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
				{
                    throw new System.ComponentModel.InvalidEnumArgumentException(Shared.SR.GetString("LE_V2_Exception_8"), (int)value, typeof(UIElementBorderStyle));
				}
				
				this.borderStyle = value;
				// Child elements are rebuilt because a change in border style alters the element
				// layout, not only the colours.
				this.DirtyChildElements();

				// Notify the property change.
				this.NotifyPropChange( SplitterBarPropertyIds.BorderStyle );
			}
		}

		#endregion // BorderStyle
		
		#region ControlUIElement

		/// <summary>
		/// Gets the control UIElement.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			// Creation is lazy and happens once; the owner is passed only when one was given at
			// construction.
			get
			{
				// Since this method needs to return a value, create it if it doesn't exist
				//
				if ( this.controlUIElement == null )
				{
					// Pass along the control
					if ( this.ultraControl != null )
						this.controlUIElement = new SplitterControlUIElement( this, this.ultraControl );
					else
						this.controlUIElement = new SplitterControlUIElement( this );
				}

				return this.controlUIElement;
			}
		}

		#endregion // ControlUIElement
		
		#region Appearance

		/// <summary>
		/// Provides access to appearance attributes for fonts.
		/// </summary>
		/// <remarks>
		/// <para class="body">Some of the most commonly used formatting attributes are color of text, size of fonts, and alignment of text.</para>
		/// </remarks>
		[ Infragistics.Shared.LocalizedCategory( "LC_Appearance" ) ]
		[ Infragistics.Shared.LocalizedDescription( "LD_SplitterBarControl_P_Appearance" ) ]
		[ System.ComponentModel.DesignerSerializationVisibility( 
			  System.ComponentModel.DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase Appearance
		{
			get
			{
				// Since we need to return a value, create the AppearanceHolder if it doesn't exist.
				//
				if ( this.appearanceHolder == null )
				{
					// The change handler is hooked the moment the holder is created, so edits made
					// to the returned Appearance immediately repaint and notify.
					this.appearanceHolder = new AppearanceHolder();

					// Hook up the subscriber now that we have an AppearanceHolder.
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}

			set
			{
				// The value is stored when no appearance exists yet or when the new value differs
				// from the current one, so setting the same object again raises no change
				// notification.
				if ( this.appearanceHolder == null || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					// If we don't have an AppearanceHolder, create one now.
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();

						// Hook up the subscriber now that we have an AppearanceHolder.
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;
                    this.NotifyPropChange(SplitterBarPropertyIds.Appearance);
				}
			}
		}

		/// <summary>
		/// Determines whether an Appearance object has been created. [Read-only]
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is for internal use only.</p>
		/// </remarks>
		[ System.ComponentModel.DesignerSerializationVisibility( 
			  System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		[ System.ComponentModel.Browsable( false ) ]
		public bool HasAppearance
		{
			get
			{
				// Return whether the AppearanceHolder has an appearance.
				//
				return ( null != this.appearanceHolder ) && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines whether the Appearance property needs to be serialized.
		/// </summary>
		/// <returns>True if appearance has been modified and needs to be serialized.</returns>
		protected bool ShouldSerializeAppearance()
		{
			// Return whether the AppearanceHolder has a serializable appearance.
			//
			return this.HasAppearance 
				&& this.appearanceHolder.ShouldSerialize() 
				&& null == this.appearanceHolder.Collection;
		}

		/// <summary>
		/// Resets Appearance to its factory settings.
		/// </summary>
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Advanced ) ]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				// Reset all properties of the AppearanceHolder.
				//
				this.appearanceHolder.Reset();
                this.NotifyPropChange(SplitterBarPropertyIds.Appearance);
			}
		}

		#region SubObjectPropChangeHandler

		/// <summary>
		/// The subscriber that is hooked up to SubObjectPropChange events to
		/// catch property changes on sub objects.
		/// </summary>
		protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{ 
				// A single delegate instance is cached so the same handler object can later be
				// unsubscribed.
				if ( this.subObjectPropChangeHandler == null )
				{
					this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				}
				return this.subObjectPropChangeHandler;
			}
		}
		#endregion //SubObjectPropChangeHandler

		#endregion // Appearance

		#region ResolveAppearanceCallback

		/// <summary>
		/// A delegate that is invoked when items need to have access to the MergedAppearance for this object.
		/// </summary>
		[ System.ComponentModel.Browsable( false ) ]
		[ System.ComponentModel.DesignerSerializationVisibility( 
			  System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public ResolveAppearanceCallback ResolveAppearanceCallback
		{
			get{ return this.resolveAppearanceCallback; }
			set{ this.resolveAppearanceCallback = value; }
		}

		#endregion // ResolveAppearanceCallback

		#region CurrentSplitterCursor

		internal System.Windows.Forms.Cursor CurrentSplitterCursor
		{
			get 
			{ 
				// The cursor is loaded once and cached; the stream is kept open alongside it and
				// both are released together in DestroyCursor. Vertical splitters use the
				// east-west cursor because they are dragged sideways, and horizontal ones use the
				// north-south cursor.
				if (currentCursor == null)
				{
					System.Type managerType = typeof(UltraTabbedMdiManager);
					string cursorName;

					if (this.Orientation == System.Windows.Forms.Orientation.Vertical)
					{
						cursorName = "CursorSplitEW.cur";
					}
					else
					{
						cursorName =  "CursorSplitNS.cur";							
					}
				
					// The resource is looked up relative to the UltraTabbedMdiManager type's
					// namespace, not this control's, so the .cur files must live beside that type
					// in the assembly.
					cursorStream = managerType.Assembly.GetManifestResourceStream(managerType, cursorName);
					currentCursor = new System.Windows.Forms.Cursor(cursorStream);
				}

				return currentCursor;
			}
		}

		#endregion // CurrentSplitterCursor
		
		#region SuppressLeadingEdge

		internal bool SuppressLeadingEdge { get { return this.suppressLeadingEdge; } set { this.suppressLeadingEdge = value; } }

		#endregion SuppressLeadingEdge

		#region IntersectionList

		internal System.Collections.ArrayList IntersectionList
		{
			get
			{
				if ( this.intersectionList == null )
					this.intersectionList = new System.Collections.ArrayList( 3 );

				return this.intersectionList;
			}
		}

		internal bool HasIntersections { get { return this.intersectionList != null && this.intersectionList.Count > 0; } }

		#endregion IntersectionList

		#endregion // Public Properties

		#region Private Methods

		private void DirtyChildElements()
		{
            if ( this.controlUIElement != null )
                this.controlUIElement.DirtyChildElements( this.IsHandleCreated );
		}

		#endregion // Private Methods

		#region Protected/Public Methods

		#region ResolveAppearance

		internal void ResolveAppearance( ref AppearanceData	appearance,
										 ref AppearancePropFlags requestedProps )
		{
			// If the ResolveAppearanceCallback is set, then invoke the delegate.
			// This is an opportunity for the items to augment the Appearance that will be resolved.
			//
			if ( null != this.ResolveAppearanceCallback )
			{
				this.ResolveAppearanceCallback( ref appearance, ref requestedProps );
			}

			// If there are no unresolved properties, then we're done.
			//
			if ( requestedProps == 0 )
				return;
      
			// Next, merge in the AppearanceHolder's settings if they are being used.
			//
			if ( this.HasAppearance )
			{
				this.Appearance.MergeData( ref appearance, ref requestedProps );
			}

			// If there are no unresolved properties, then we're done.
			//
			if ( requestedProps == 0 )
				return;

			// Defaults are applied only after the callback and the Appearance object have had
			// their chance, so any value either of them set wins over these system defaults.
			if ( Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = System.Drawing.SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor3DBase ) )
			{
				// The 3D border base takes the back colour resolved just above, so this step must
				// stay after the BackColor step; moving it earlier would read an unresolved or
				// default colour.
				appearance.BorderColor3DBase = appearance.BackColor;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}

			if ( Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor ) )
			{
				// The flat border colour is derived by darkening the resolved back colour, so it
				// also depends on the BackColor step running first.
				appearance.BorderColor = DrawUtility.Dark( appearance.BackColor );
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}      
		}
		#endregion //ResolveAppearance

		#region OnPaint
		/// <summary>
		/// Handles the on-paint notification
		/// </summary>
		/// <param name="pe">Paint event args</param>
		protected override void OnPaint( System.Windows.Forms.PaintEventArgs pe )
		{
			// Painting is skipped both while this control is updating and while its owner is
			// updating, so that a batch of changes produces a single repaint at the end.
			if ( this.IsUpdating )
				return;

			if ( this.ultraControl != null )
			{
				UltraComponentControlManagerBase ultraControlMgr = this.ultraControl as UltraComponentControlManagerBase;
				UltraControlBase ultraControlBase = this.ultraControl as UltraControlBase;

				if ( ultraControlMgr != null || ultraControlBase != null )
				{
					// Check the owner's IsUpdating before drawing.
					if ( ( ultraControlMgr != null && ultraControlMgr.IsUpdating ) ||
						 ( ultraControlBase != null && ultraControlBase.IsUpdating ) )
					{
						return;
					}

					// The owner's blend mode is used so the splitter draws the same way as the
					// control or manager that hosts it; when both casts succeed, the manager takes
					// precedence.
					AlphaBlendMode blendMode =
						ultraControlMgr != null
						? ultraControlMgr.AlphaBlendMode
						: ultraControlBase.AlphaBlendMode;

					// Background erasing is requested only when the control is not
					// double-buffered, because with OptimizedDoubleBuffer the buffer already
					// covers the background.
					this.ControlUIElement.Draw( pe.Graphics, pe.ClipRectangle, 
						 !this.GetStyle( System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer ), blendMode ); 

				}
				else
				{
					// Owners of any other type fall back to the default base painting.
					base.OnPaint( pe );
				}
			}
			else
			{
				base.OnPaint( pe );
			}
		}
		#endregion // OnPaint

		#region OnSubObjectPropChanged
		/// <summary>
		/// Handles SubObjectPropChanged notification from a sub object.
		/// </summary>
		protected virtual void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChangeInfo )
		{
			// Only changes to this control's own root appearance are reacted to; Invalidate is
			// called only when a window handle exists.
			if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
			{
				if ( this.IsHandleCreated )
					this.Invalidate();

                this.NotifyPropChange(SplitterBarPropertyIds.Appearance, propChangeInfo);
			}
		}
		#endregion // OnSubObjectPropChanged

		#region StartDrag/EndDrag

		/// <summary>
		/// Programmatically begins the drag operation.
		/// </summary>
		/// <remarks>
		/// <see cref="EndDrag"/> method terminates the drag operation. To determine if the splitter bar is currently being dragged, examine the return value of the <b>IsDragging</b> property.
		/// </remarks>
		/// <seealso cref="Orientation"/> <seealso cref="IsDragging"/>
		public void StartDrag()
		{
			StartDrag( System.Windows.Forms.Control.MousePosition );
		}

		/// <summary>
		/// Programmatically begins the drag operation.
		/// </summary>
		/// <param name="point">A <b>Point</b> object indicating the left and top coordinates, in screen coordinates, where the drag operation will begin.</param>
		/// <remarks>
		/// <see cref="EndDrag"/> method terminates the drag operation. To determine if the splitter bar is currently being dragged, examine the return value of the <b>IsDragging</b> property.
		/// </remarks>
		/// <seealso cref="Orientation"/> <seealso cref="IsDragging"/>
		public void StartDrag(System.Drawing.Point point)
		{
			// The element is not created here; a drag is only possible after the control has been
			// painted or laid out, and calls made before then are ignored.
			if ( this.controlUIElement == null )
				return;
			
			this.controlUIElement.StartDrag( point );
		}
			
		/// <summary>
		/// Programmatically terminates the drag operation.
		/// </summary>
		/// <param name="cancel">Indicates whether the drag operation should be cancelled.</param>
		/// <seealso cref="Orientation"/> <seealso cref="IsDragging"/>
		public void EndDrag( bool cancel )
		{
			// As with StartDrag, this does nothing until the UI element exists.
			if ( this.controlUIElement == null )
				return;

			this.controlUIElement.EndDrag( cancel );
		}

		#endregion // StartDrag/EndDrag

		#region Dispose
		/// <summary>
		/// Performs cleanup work before releasing the memory allocated to this object.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// Clean up dragging, only if dragging
				//
				if ( this.IsDragging )
					this.EndDrag( true );
				
				DestroyCursor();

				// Unhook from the appearance, which may be shared and outlive this control.
				if ( this.appearanceHolder != null )
				{
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearanceHolder.Appearance = null;
				}
			}

			base.Dispose( disposing );
		}
		#endregion

		#region DestroyCursor
		private void DestroyCursor()
		{
			if ( this.currentCursor != null )
			{
				this.currentCursor.Dispose( );
				this.currentCursor = null;
			}

			if (this.cursorStream != null)
			{
				// The stream is closed after the cursor is disposed, matching the order in which
				// they were created.
				this.cursorStream.Close();
				this.cursorStream = null;
			}
		}
		#endregion //DestroyCursor

		#region RemoveIntersections

		internal void RemoveIntersections()
		{
			// The whole control is invalidated before the list is cleared, so the areas that
			// overlapped are repainted without the intersections.
			if ( this.HasIntersections )
			{
				this.Invalidate( );
				this.IntersectionList.Clear( );
			}
		}

		#endregion RemoveIntersections

		#region AddIntersection
		internal void AddIntersection( System.Drawing.Rectangle siblingSplitterRect )
		{
			System.Drawing.Rectangle intersection = System.Drawing.Rectangle.Intersect( siblingSplitterRect, this.Bounds );
			// Rectangle.Intersect returns parent-client coordinates because Bounds is relative to
			// the parent; the offset moves the result into this control's client space so
			// Invalidate and later painting hit the right pixels. Example: sibling at
			// (100,40,4,200) and Bounds at (90,50,20,4) intersect at (100,50,4,4), which becomes
			// (10,0,4,4) here. A sibling that does not overlap yields Rectangle.Empty, which is
			// still added to the list.
			intersection.Offset( -this.Left, -this.Top );

			this.IntersectionList.Add( intersection );
			this.Invalidate( intersection );
		}
		#endregion AddIntersection

		#endregion // Protected/Public Methods

		#region Events

		private static readonly object EventSplitterDragging = new object();
		private static readonly object EventSplitterDragged = new object();
		private static readonly object EventSplitterMove = new object();

		#region SplitterDragging

		/// <summary>
		/// This event is fired as the user drags a SplitterBarControl. This event can be cancelled.
		/// </summary>
		/// <seealso cref="SplitterDraggedEventHandler"/>
		/// <seealso cref="SplitterBarControl"/>
		[ Infragistics.Shared.LocalizedCategory( "LC_Action" ) ]
		[ Infragistics.Shared.LocalizedDescriptionAttribute( "LD_SplitterBarControl_E_SplitterDragging" ) ]
		public event System.ComponentModel.CancelEventHandler SplitterDragging
		{
			add
			{
                base.Events.AddHandler(EventSplitterDragging, value);
			}
			remove
			{
                base.Events.RemoveHandler(EventSplitterDragging, value);
			}
		}
		#endregion // SplitterDragging


		#region SplitterDragged

		/// <summary>
		/// This event is fired after a SplitterBarControl is done moving.
		/// </summary>
		[ Infragistics.Shared.LocalizedCategory( "LC_Action" ) ]
		[ Infragistics.Shared.LocalizedDescriptionAttribute( "LD_SplitterBarControl_E_SplitterDragged" ) ]
		public event SplitterDraggedEventHandler SplitterDragged
		{
			add
			{
                base.Events.AddHandler(EventSplitterDragged, value);
			}
			remove
			{
                base.Events.RemoveHandler(EventSplitterDragged, value);
			}
		}
		#endregion // SplitterDragged

		#region SplitterMove

		/// <summary>
		/// This event is fired while a SplitterBarControl is being repositioned, via mouse or keyboard.
		/// </summary>
		[ Infragistics.Shared.LocalizedCategory( "LC_Action" ) ]
		[ Infragistics.Shared.LocalizedDescriptionAttribute( "LD_SplitterBarControl_E_SplitterMove" ) ]
		public event SplitterMoveEventHandler SplitterMove
		{
			add
			{
                base.Events.AddHandler(EventSplitterMove, value);
			}
			remove
			{
                base.Events.RemoveHandler(EventSplitterMove, value);
			}
		}
		#endregion // SplitterMove

		#region OnSplitterDragging

		/// <summary>
		///  Fires the <see cref="SplitterDragging"/> event.
		/// </summary>
		/// <param name="e">A CancelEventArgs object containing data related to this event.</param>
		protected virtual void OnSplitterDragging( System.ComponentModel.CancelEventArgs e )
		{
			// verify the args
			//
			if ( e == null )
			{
                throw new System.ArgumentNullException(
                    Shared.SR.GetString("LE_V2_Exception_30"), Shared.SR.GetString("LE_V2_Exception_31"));
			}

            System.ComponentModel.CancelEventHandler eventHandler = (System.ComponentModel.CancelEventHandler)
                (base.Events[EventSplitterDragging]);
			
			if ( null != eventHandler )
				eventHandler( this, e );
		}
		#endregion // OnSplitterDragging

		#region OnSplitterDragged
		/// <summary>
		///  Fires the <see cref="SplitterDragged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="SplitterDraggedEventArgs"/> object containing data related to this event.</param>
		protected virtual void OnSplitterDragged( SplitterDraggedEventArgs e )
		{
			// verify the args
			//
			if ( e == null )
			{
                throw new System.ArgumentNullException(
                    Shared.SR.GetString("LE_V2_Exception_30"), Shared.SR.GetString("LE_V2_Exception_32"));
			}

			SplitterDraggedEventHandler eventHandler = (SplitterDraggedEventHandler)
				(base.Events[EventSplitterDragged]);
			
			if ( null != eventHandler )
				eventHandler(this, e);
		}
		#endregion // OnSplitterDragged

		#region OnSplitterMove
		/// <summary>
		///  Fires the <see cref="SplitterMove"/> event.
		/// </summary>
		/// <param name="e">A SplitterMoveEventArgs object containing data related to this event.</param>
		protected virtual void OnSplitterMove( SplitterMoveEventArgs e )
		{
			// verify the args
			//
			if (e == null)
			{
                throw new System.ArgumentNullException(
                    Shared.SR.GetString("LE_V2_Exception_30"), Shared.SR.GetString("LE_V2_Exception_32"));
			}

            SplitterMoveEventHandler eventHandler = (SplitterMoveEventHandler)
                (base.Events[EventSplitterMove]);

			if ( null != eventHandler )
				eventHandler( this, e );
		}
		#endregion // OnSplitterMove

		#region InvokeEvent

		internal void InvokeEvent( SplitterBarEventIds eventId, System.EventArgs e )
		{
            switch (eventId)
            {
                // Unknown ids are ignored. When the arguments have the wrong type, the as cast
                // yields null and the matching On method throws ArgumentNullException.
                default:
                    break;

                case SplitterBarEventIds.SplitterDragged:
                    this.OnSplitterDragged(e as SplitterDraggedEventArgs);
                    break;

                case SplitterBarEventIds.SplitterMove:
                    this.OnSplitterMove(e as SplitterMoveEventArgs);
                    break;

                case SplitterBarEventIds.SplitterDragging:
                    this.OnSplitterDragging(e as System.ComponentModel.CancelEventArgs);
                    break;
            }
		}

		#endregion //InvokeEvent
		
		#endregion // Events

        #region ILayoutItem Implementation

        #region IsVisible

        bool Infragistics.Win.Layout.ILayoutItem.IsVisible
        {
            // The splitter always reports itself as invisible, with empty minimum and preferred
            // sizes, so layout logic gives it no space of its own.
            get { return false; }
        }
        #endregion //IsVisible

        #region MinimumSize

        System.Drawing.Size Infragistics.Win.Layout.ILayoutItem.MinimumSize
        {
            get
            {
                return System.Drawing.Size.Empty;
            }
        }

        #endregion //MinimumSize

        #region PreferredSize

        System.Drawing.Size Infragistics.Win.Layout.ILayoutItem.PreferredSize
        {
            get
            {
                return System.Drawing.Size.Empty;
            }
        }

        #endregion //PreferredSize

        #endregion ILayoutItem Implementation
    }

}
