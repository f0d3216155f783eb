/*
 * A top-most window that shows an animated flicker code and lets the user resize it, rotate it and
 * change its speed, with settings kept in the registry. SetCode turns a hex string into a list of
 * six-character frames (a clock bit, four data bits and a second clock bit) and passes the list to
 * picImage for display. On load the form reads its saved position, orientation and speed; size,
 * move and button events write settings back. A system-menu entry pins the window, after which
 * EnsureVisible and message 1025 leave its position alone.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using System.Resources;

namespace VELSAFEN.Net.OptTAN
{
    public class frmOptTan : Form
    {
        /// <summary>
        /// Values of clkState in SetCode: each hex digit is emitted as four frames, stepping
        /// through these in order.
        /// </summary>
        private const int ST_CLK1_UP_TRANS = 0;
        private const int ST_CLK2_UP_TRANS = 1;
        private const int ST_CLK1_DN_TRANS = 2;
        private const int ST_CLK2_DN_TRANS = 3;

        // sync data stream has other mapping
        private const int ST_CLK1_UP_SYNC = 2;
        private const int ST_CLK2_UP_SYNC = 1;
        private const int ST_CLK1_DN_SYNC = 0;
        private const int ST_CLK2_DN_SYNC = 3;

        /// <summary>
        /// The outer states of SetCode: a sync preamble first, then the data digits.
        /// </summary>
        private const int ST_MAIN_SYNC = 0;
        private const int ST_MAIN_TRANS = 1;

        /// <summary>
        /// Preamble digits: the first sync digit is SYNC2 and the later ones are SYNC1.
        /// </summary>
        private const string SYNC1 = "F";
        private const string SYNC2 = "0";

        /// <summary>
        /// Settings are read from this path under the current user, falling back to the local
        /// machine, and written under the current user only.
        /// </summary>
        private static string m_sRegistryKeyMineZo = @"Software\MineZo";
        private static string m_sRegistryKeyVELSAFEN = m_sRegistryKeyMineZo + @"\VELSAFEN";

        /// <summary>
        /// -1 means the saved size has not been loaded yet. EnsureVisible sets both fields on its
        /// first run, and until then SizeChanged does not store the size.
        /// </summary>
        private int m_nOptTanWidth = -1;
        private int m_nOptTanHeight = -1;

        /// <summary>
        /// Command ID of the pin entry added to the system menu, matched against WParam of
        /// WM_SYSCOMMAND in WndProc.
        /// </summary>
        private const int m_PinWindowID = 256;
        private Orientation m_aOrientation;
        private SystemMenu m_SystemMenu;
        /// <summary>
        /// Empty means unpinned. Non-empty means pinned and normally holds "x,y,width,height", as
        /// written by SavePosition.
        /// </summary>
        private string m_sPosition;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnGrow;
        private System.Windows.Forms.Button btnShrink;
        private System.Windows.Forms.Label label2;
        private ImageList imageList1;
        private Panel panel2;
        private Panel panel3;
        private Button btnFlip;
        private ToolTip toolTip1;
        private SplitContainer splitContainer1;
        private Panel panelPic;
        private OptTanControl picImage;
        private Panel panel1;
        private Button btnFaster;
        private Button btnSlower;
        private RichTextBox txtText;

        public frmOptTan()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds one frame as clk1, then the four bits of one hex digit, then clk2. With 1, 0 and
        /// "A" the frame is "1" + "1010" + "0" = "110100". A null list receives nothing.
        /// </summary>
        private void setOpttan( List<string> aCodes, int clk1, int clk2, string data )
        {
            string sCode = clk1 + Helper.toBin( Helper.hexToInt( data ) ) + clk2;

            if ( aCodes != null )
            {
                aCodes.Add( sCode );
            }
        }

        public void SetCode( string input )
        {
            // Swaps each pair of characters, so "1234" becomes "2143". Input must have even
            // length, because an odd length makes Substring(i + 1, 1) throw.
            string strTmp = "";
            for ( int i = 0; i < input.Length; i += 2 )
            {
                strTmp += input.Substring( i + 1, 1 ) + input.Substring( i, 1 );
            }
            input = strTmp;

            List<string> aCodes = new List<string>();
            int state = ST_MAIN_SYNC;
            int clkState = ST_CLK1_UP_TRANS;
            // clk1 and clk2 never change, so "up" frames start with 1 and "down" frames (which
            // pass clk2 twice) start with 0; both end with 0.
            int clk1 = 1;
            int clk2 = 0;

            string data = "";

            // i advances only on selected clock steps, so several passes emit frames for the same
            // digit. Empty input skips the loop, including the preamble, and hands picImage an
            // empty list.
            for ( int i = 0; i < input.Length; )
            {
                switch ( state )
                {
                    case ST_MAIN_SYNC:
                        switch ( clkState )
                        {
                            case ST_CLK1_UP_TRANS:

                                // i is the index of the sync digit: the first one sends SYNC2 and
                                // the rest send SYNC1.
                                data = ( i == 0 ) ? SYNC2 : SYNC1;
                                setOpttan( aCodes, clk1, clk2, data );
                                clkState = ST_CLK2_UP_TRANS;
                                ++i;
                                // The switch happens right after the first frame of the fourth
                                // sync digit. The preamble is therefore 4 frames of "0" plus 4 + 4
                                // + 1 frames of "F", 13 in all, and i restarts at 0 for the data.
                                if ( i == 4 )
                                {
                                    state = ST_MAIN_TRANS;
                                    clkState = ST_CLK1_UP_TRANS;
                                    i = 0;
                                }
                                break;

                            case ST_CLK2_UP_TRANS:
                                setOpttan( aCodes, clk1, clk2, data );
                                clkState = ST_CLK1_DN_TRANS;
                                break;

                            case ST_CLK1_DN_TRANS:
                                // Passing clk2 as the first argument makes this a down frame, such
                                // as "010100" for "A".
                                setOpttan( aCodes, clk2, clk2, data );
                                clkState = ST_CLK2_DN_TRANS;
                                break;

                            case ST_CLK2_DN_TRANS:
                                setOpttan( aCodes, clk2, clk2, data );
                                clkState = ST_CLK1_UP_TRANS;
                                break;

                            default:
                                break;
                        }

                        break;

                    case ST_MAIN_TRANS:
                        switch ( clkState )
                        {
                            case ST_CLK1_UP_TRANS:
                                // Each data digit yields two up frames and two down frames. For
                                // "A" these are "110100" twice, then "010100" twice.
                                setOpttan( aCodes, clk1, clk2, input.Substring( i, 1 ) );
                                clkState = ST_CLK2_UP_TRANS;
                                break;

                            case ST_CLK2_UP_TRANS:
                                setOpttan( aCodes, clk1, clk2, input.Substring( i, 1 ) );
                                clkState = ST_CLK1_DN_TRANS;
                                break;

                            case ST_CLK1_DN_TRANS:
                                setOpttan( aCodes, clk2, clk2, input.Substring( i, 1 ) );
                                clkState = ST_CLK2_DN_TRANS;
                                break;

                            case ST_CLK2_DN_TRANS:
                                setOpttan( aCodes, clk2, clk2, input.Substring( i, 1 ) );
                                clkState = ST_CLK1_UP_TRANS;
                                // Only the last of the four frames moves on to the next digit, so
                                // a swapped input of n digits gives 13 + 4n frames in total.
                                ++i;
                                break;
                        }
                        break;
                }
            }

            // picImage receives the whole frame list at once; nothing is added after this call.
            picImage.SetCodes( aCodes );
        }

        public Orientation Orientation
        {
            get
            {
                return m_aOrientation;
            }

            // The setter does not re-lay out the form; the new value takes effect at the next
            // AlignControls call.
            set
            {
                m_aOrientation = value;
            }
        }

        /// <summary>
        /// Rebuilt after every pin toggle so that the single entry with ID m_PinWindowID shows the
        /// label for the current state of m_sPosition.
        /// </summary>
        private void UpdateSystemMenu()
        {
            SystemMenu.ResetSystemMenu( this );

            m_SystemMenu = SystemMenu.FromForm( this );
            m_SystemMenu.AppendSeparator();
            if ( String.IsNullOrEmpty( m_sPosition ) )
            {
                m_SystemMenu.AppendMenu( m_PinWindowID, "Position festlegen" );
            }
            else
            {
                m_SystemMenu.AppendMenu( m_PinWindowID, "Position freigeben" );
            }
        }

        private void frmOptTan_Load( object sender, EventArgs e )
        {
            try
            {
                // A saved value of the form "x,y,width,height" both pins the window and places it.
                m_sPosition = GetOptions( "OptTanPostion" );
                if ( !String.IsNullOrEmpty( m_sPosition ) )
                {
                    string[] sValues = m_sPosition.Split( new string[] { "," }, StringSplitOptions.None );

                    if ( sValues.Length == 4 )
                    {
                        Rectangle wndPos = new Rectangle(
                              Convert.ToInt32( sValues[0] ),
                              Convert.ToInt32( sValues[1] ),
                              Convert.ToInt32( sValues[2] ),
                              Convert.ToInt32( sValues[3] ) );

                        WinAPI.InitLogPixel( Handle );

                        int nWidthPx;
                        int nHeightPx;

                        WinAPI.GetResolution( out nWidthPx, out nHeightPx );

                        // The saved bounds are applied only if the right and bottom edges lie
                        // inside the screen resolution. For example, "100,50,300,400" on 1920 x
                        // 1080 fits, since 400 < 1920 and 450 < 1080; otherwise the pin is
                        // dropped.
                        if ( wndPos.X + wndPos.Width < nWidthPx && wndPos.Y + wndPos.Height < nHeightPx )
                        {
                            Left = wndPos.X;
                            Top = wndPos.Y;
                            Width = wndPos.Width;
                            Height = wndPos.Height;
                        }
                        else
                        {
                            m_sPosition = "";
                        }
                    }
                    else
                    {
                        m_sPosition = "";
                    }
                }

                // Runs only if nothing above threw. A non-numeric saved field skips both the
                // placement and the menu entry.
                UpdateSystemMenu();
            }
            catch ( Exception ) 
            {
            }

            txtText.TabStop = false;
            txtText.WordWrap = true;

            txtText.Text = "Aktivieren Sie den TAN Generator indem Sie die Karte einstecken " +
                "und die <b>Taste \"F\"</b> drücken.\r\n"+
                "\r\n"+
                "Halten Sie das Gerät vor die Grafik. Anschließend werden die Daten auf den TAN-Generator übertragen.\r\n" +
                "\r\n"+
                "Wenn die Übertragung erfolgreich war, prüfen Sie die Daten auf Richtigkeit " +
                "und geben Sie die erzeugte TAN ein.\r\n"+
                "\r\n"+
                "Brechen Sie die TAN-Eingabe unbedingt ab, wenn ihr TAN-Generator <b>falsche Auftragsdaten</b> anzeigt.";

            // The markers are set as plain text first, so they survive literally in the RTF and
            // can be replaced there with the bold on and off codes.
            string sText = txtText.Rtf;
            sText = sText.Replace( "<b>", "\\b " );
            sText = sText.Replace( "</b>", "\\b0 " );
            txtText.Rtf = sText;

            string sOrientation = GetOptions( "OptTanOrientation" );
            // Only the exact text "Horizontal" switches the orientation; any other saved value
            // leaves the current one.
            if ( !String.IsNullOrEmpty( sOrientation ) && sOrientation == VELSAFEN.Net.OptTAN.Orientation.Horizontal.ToString() )
            {
                m_aOrientation = VELSAFEN.Net.OptTAN.Orientation.Horizontal;
            }

            AlignControls();

            string sSpeed = GetOptions( "OptTanSpeed" );
            if ( !String.IsNullOrEmpty( sSpeed ) )
            {
                // This parse is outside the try, so a non-numeric saved speed is not swallowed.
                picImage.Speed = Convert.ToInt32( sSpeed );
            }
        }

        /// <summary>
        /// The current-user value wins, then the local-machine value. Values that are not strings
        /// read as null and fall through, and the result is "" rather than null when nothing is
        /// found.
        /// </summary>
        public virtual string GetOptions( string sName )
        {
            string sValue = null;
            RegistryKey aSubKey;

            RegistryKey aKey = Registry.CurrentUser;
            aSubKey = aKey.OpenSubKey( m_sRegistryKeyVELSAFEN );
            if ( aSubKey != null )
            {
                sValue = aSubKey.GetValue( sName ) as string;
                aSubKey.Close();
            }
            if ( sValue == null )
            {
                aKey = Registry.LocalMachine;
                aSubKey = aKey.OpenSubKey( m_sRegistryKeyVELSAFEN );
                if ( aSubKey != null )
                {
                    sValue = aSubKey.GetValue( sName ) as string;
                    aSubKey.Close();
                }
            }
            if ( sValue == null )
            {
                sValue = "";
            }

            return sValue;
        }

        /// <summary>
        /// Opens the key for writing and creates the parent and then the child key when the key is
        /// missing. The value is always stored as a string.
        /// </summary>
        public virtual void SetOptions( string sName, string sValue )
        {
            RegistryKey aSubKey;

            RegistryKey aKey = Registry.CurrentUser;
            aSubKey = aKey.OpenSubKey( m_sRegistryKeyVELSAFEN, true );
            if ( aSubKey == null )
            {
                aSubKey = aKey.OpenSubKey( m_sRegistryKeyMineZo, true );
                if ( aSubKey == null )
                {
                    aSubKey = aKey.CreateSubKey( m_sRegistryKeyMineZo );
                }
                aSubKey.Close();
                aSubKey = aKey.CreateSubKey( m_sRegistryKeyVELSAFEN );
            }
            aSubKey.SetValue( sName, sValue );
            aSubKey.Close();
        }

        /// <summary>
        /// Size is stored only once EnsureVisible has loaded the saved size. The realignment and
        /// SavePosition run on every size change.
        /// </summary>
        private void frmOptTan_SizeChanged( object sender, EventArgs e )
        {
            if ( m_nOptTanWidth != -1 )
            {
                SetOptions( "OptTanWidth", Width.ToString() );
                SetOptions( "OptTanHeight", Height.ToString() );
            }

            AlignControls();
            SavePosition();
        }

        /// <summary>
        /// Vertical places the picture on top with wide side padding above the text. Horizontal
        /// docks the picture on the left, 110 pixels wide, beside the text. Invalidate repaints the
        /// picture in its new orientation.
        /// </summary>
        private void AlignControls()
        {
            if ( m_aOrientation == VELSAFEN.Net.OptTAN.Orientation.Vertical )
            {
                panelPic.Dock = DockStyle.Top;
                panelPic.Padding = new Padding( 30, 10, 30, 10 );

                picImage.Orientation = m_aOrientation;
                splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            }
            else
            {
                panelPic.Dock = DockStyle.Left;

                picImage.Orientation = m_aOrientation;
                splitContainer1.Orientation = System.Windows.Forms.Orientation.Vertical;

                panelPic.Padding = new Padding( 10, 30, 10, 30 );
                panelPic.Width = 110;
            }

            picImage.Invalidate();
        }

        /// <summary>
        /// Places the form 10 pixels to the right of aWndPos, or to its left if it would cross the
        /// screen edge, with the top edges aligned. For example, on a 1920-wide screen with x 1200,
        /// width 600 and form width 277: 1200 + 600 + 277 + 10 = 2087 &gt; 1920, so Left = 1200 -
        /// 287 = 913. A pinned window is left where it is, and exceptions are swallowed.
        /// </summary>
        public void EnsureVisible( Rectangle aWndPos )
        {
            if (!String.IsNullOrEmpty(m_sPosition))
            {
                return;
            }

            try
            {
                WinAPI.InitLogPixel( Handle );

                int nWidthPx;
                int nHeightPx;

                WinAPI.GetResolution( out nWidthPx, out nHeightPx );

                if ( m_nOptTanWidth == -1 )
                {
                    string sOptTanWidth = GetOptions( "OptTanWidth" );
                    string sOptTanHeight = GetOptions( "OptTanHeight" );

                    // An empty saved value keeps the current size.
                    m_nOptTanWidth = !String.IsNullOrEmpty( sOptTanWidth ) ? Convert.ToInt32( sOptTanWidth ) : Width;
                    m_nOptTanHeight = !String.IsNullOrEmpty( sOptTanHeight ) ? Convert.ToInt32( sOptTanHeight ) : Height;

                    Width = m_nOptTanWidth;
                    Height = m_nOptTanHeight;
                }

                if ( aWndPos.X + aWndPos.Width + Width + 10 > nWidthPx )
                {
                    Left = aWndPos.X - ( Width + 10 );
                }
                else
                {
                    Left = aWndPos.X + aWndPos.Width + 10;
                }

                Top = aWndPos.Y;
            }
            catch ( Exception )
            {
            }
        }

        /// <summary>
        /// Acts only while pinned. It replaces m_sPosition, including the "1" marker, with the
        /// current bounds and stores them, so a pinned window keeps its latest geometry through
        /// Move and SizeChanged.
        /// </summary>
        private void SavePosition()
        {
            if ( !String.IsNullOrEmpty( m_sPosition ) )
            {
                m_sPosition = Location.X + "," + Location.Y + "," + Size.Width + "," + Size.Height;

                SetOptions( "OptTanPostion", m_sPosition );
            }
        }

        protected override void WndProc( ref Message msg )
        {
            if ( msg.Msg == WinAPI.WM_SYSCOMMAND )
            {
                int nWParamID = msg.WParam.ToInt32();

                if ( nWParamID == m_PinWindowID )
                {
                    if ( String.IsNullOrEmpty( m_sPosition ) )
                    {
                        // Any non-empty value marks the window pinned so that SavePosition will
                        // write; the marker is replaced at once by the real bounds.
                        m_sPosition = "1";
                        SavePosition();
                    }
                    else
                    {
                        m_sPosition = "";
                        // Storing "" makes the next Load skip placement.
                        SetOptions( "OptTanPostion", m_sPosition );
                    }

                    UpdateSystemMenu();
                }
            }

            // Message 1025 is WM_USER + 1 and is handled only while not pinned. LParam packs x in the
            // low word and width in the high word; WParam packs y and height. Example: LParam (800
            // << 16) | 100 gives x = 100, width = 800.
            if ( msg.Msg == 1025 && String.IsNullOrEmpty( m_sPosition ) )
            {
                Rectangle wndRect = new Rectangle(
                    msg.LParam.ToInt32() & 0xFFFF, 
                    msg.WParam.ToInt32() & 0xFFFF, msg.LParam.ToInt32() >> 16, msg.WParam.ToInt32() >> 16 );

                EnsureVisible( wndRect );
            }

            // Every message, including the two handled above, still reaches the base handler.
            base.WndProc( ref msg );
        }

        /// <summary>
        /// Shrinks the side across the bars by 5 pixels: the width when vertical, the height when
        /// horizontal. MinimumSize stops it at 200 x 300, and the resulting SizeChanged stores the
        /// size.
        /// </summary>
        private void btnShrink_Click( object sender, EventArgs e )
        {
            if ( m_aOrientation == VELSAFEN.Net.OptTAN.Orientation.Vertical )
            {
                Width -= 5;
            }
            else
            {
                Height -= 5;
            }
        }

        private void btnGrow_Click( object sender, EventArgs e )
        {
            if ( m_aOrientation == VELSAFEN.Net.OptTAN.Orientation.Vertical )
            {
                Width += 5;
            }
            else
            {
                Height += 5;
            }
        }

        /// <summary>
        /// Toggles the orientation, stores it as its enum name for Load to read back, and re-lays
        /// out the controls.
        /// </summary>
        private void btnFlip_Click( object sender, EventArgs e )
        {
            if ( m_aOrientation == VELSAFEN.Net.OptTAN.Orientation.Horizontal )
            {
                m_aOrientation = VELSAFEN.Net.OptTAN.Orientation.Vertical;
            }
            else
            {
                m_aOrientation = VELSAFEN.Net.OptTAN.Orientation.Horizontal;
            }

            SetOptions( "OptTanOrientation", m_aOrientation.ToString() );

            AlignControls();
        }

        /// <summary>
        /// Raises Speed by 3, stores it, and re-enables btnFaster, which btnFaster_Click may have
        /// disabled.
        /// </summary>
        private void btnSlower_Click( object sender, EventArgs e )
        {
            btnFaster.Enabled = true;
            picImage.Speed += 3;

            SetOptions( "OptTanSpeed", picImage.Speed.ToString() );
        }

        /// <summary>
        /// Lowers Speed by 3 while it is at least 3. From the default of 30 it steps 27, 24, and so
        /// on down to 3 and then 0; the next click sets 1 and disables this button.
        /// </summary>
        private void btnFaster_Click( object sender, EventArgs e )
        {
            if ( picImage.Speed >= 3 )
            {
                picImage.Speed -= 3;
            }
            else
            {
                picImage.Speed = 1;
                btnFaster.Enabled = false;
            }

            SetOptions( "OptTanSpeed", picImage.Speed.ToString() );
        }

        /// <summary>
        /// Does nothing unless pinned, in which case the new location is saved.
        /// </summary>
        private void frmOptTan_Move( object sender, EventArgs e )
        {
            SavePosition();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components owns imageList1 and toolTip1, which were constructed with it.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout: a top bar, panel1, holds the size buttons on the left and the speed
        /// buttons on the right. Below it, splitContainer1 holds the picture panel in its fixed
        /// Panel1 and the read-only text in Panel2. The Load, SizeChanged and Move handlers are
        /// attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmOptTan ) );
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnShrink = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList( this.components );
            this.btnFlip = new System.Windows.Forms.Button();
            this.btnGrow = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnSlower = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnFaster = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
            this.panelPic = new System.Windows.Forms.Panel();
            this.picImage = new VELSAFEN.Net.OptTAN.OptTanControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.txtText = new System.Windows.Forms.RichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelPic.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add( this.btnShrink );
            this.panel2.Controls.Add( this.btnFlip );
            this.panel2.Controls.Add( this.btnGrow );
            this.panel2.Controls.Add( this.label2 );
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point( 0, 0 );
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size( 134, 55 );
            this.panel2.TabIndex = 26;
            // 
            // btnShrink
            // 
            this.btnShrink.ImageIndex = 1;
            this.btnShrink.ImageList = this.imageList1;
            this.btnShrink.Location = new System.Drawing.Point( 7, 16 );
            this.btnShrink.Name = "btnShrink";
            this.btnShrink.Size = new System.Drawing.Size( 36, 30 );
            this.btnShrink.TabIndex = 21;
            this.toolTip1.SetToolTip( this.btnShrink, "Fenster verkleinern" );
            this.btnShrink.UseVisualStyleBackColor = true;
            this.btnShrink.Click += new System.EventHandler( this.btnShrink_Click );
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageList1.ImageStream" ) ) );
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName( 0, "Zoom-in.ico" );
            this.imageList1.Images.SetKeyName( 1, "Zoom-out.ico" );
            this.imageList1.Images.SetKeyName( 2, "Arrow-Right.ico" );
            this.imageList1.Images.SetKeyName( 3, "Arrow-Left.ico" );
            this.imageList1.Images.SetKeyName( 4, "Symbol-Refresh.ico" );
            this.imageList1.Images.SetKeyName( 5, "Redo.ico" );
            // 
            // btnFlip
            // 
            this.btnFlip.ImageIndex = 5;
            this.btnFlip.ImageList = this.imageList1;
            this.btnFlip.Location = new System.Drawing.Point( 89, 16 );
            this.btnFlip.Name = "btnFlip";
            this.btnFlip.Size = new System.Drawing.Size( 36, 30 );
            this.btnFlip.TabIndex = 25;
            this.toolTip1.SetToolTip( this.btnFlip, "Dialog um 90° drehen für TAN-Generatoren mit seitlichen Sensoren." );
            this.btnFlip.UseVisualStyleBackColor = true;
            this.btnFlip.Click += new System.EventHandler( this.btnFlip_Click );
            // 
            // btnGrow
            // 
            this.btnGrow.ImageIndex = 0;
            this.btnGrow.ImageList = this.imageList1;
            this.btnGrow.Location = new System.Drawing.Point( 49, 16 );
            this.btnGrow.Name = "btnGrow";
            this.btnGrow.Size = new System.Drawing.Size( 34, 30 );
            this.btnGrow.TabIndex = 21;
            this.toolTip1.SetToolTip( this.btnGrow, "Fenster vergrößern" );
            this.btnGrow.UseVisualStyleBackColor = true;
            this.btnGrow.Click += new System.EventHandler( this.btnGrow_Click );
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 4, 0 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 85, 13 );
            this.label2.TabIndex = 22;
            this.label2.Text = "Größe anpassen";
            // 
            // panel3
            // 
            this.panel3.Controls.Add( this.btnSlower );
            this.panel3.Controls.Add( this.label1 );
            this.panel3.Controls.Add( this.btnFaster );
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point( 180, 0 );
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size( 97, 55 );
            this.panel3.TabIndex = 27;
            // 
            // btnSlower
            // 
            this.btnSlower.ImageIndex = 2;
            this.btnSlower.ImageList = this.imageList1;
            this.btnSlower.Location = new System.Drawing.Point( 10, 16 );
            this.btnSlower.Name = "btnSlower";
            this.btnSlower.Size = new System.Drawing.Size( 36, 30 );
            this.btnSlower.TabIndex = 23;
            this.toolTip1.SetToolTip( this.btnSlower, "Anzeige verlangsamen, die Daten werden langsamer übermittelt." );
            this.btnSlower.UseVisualStyleBackColor = true;
            this.btnSlower.Click += new System.EventHandler( this.btnSlower_Click );
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 6, 0 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 85, 13 );
            this.label1.TabIndex = 20;
            this.label1.Text = "Geschwindigkeit";
            // 
            // btnFaster
            // 
            this.btnFaster.ImageIndex = 3;
            this.btnFaster.ImageList = this.imageList1;
            this.btnFaster.Location = new System.Drawing.Point( 52, 16 );
            this.btnFaster.Name = "btnFaster";
            this.btnFaster.Size = new System.Drawing.Size( 36, 30 );
            this.btnFaster.TabIndex = 24;
            this.toolTip1.SetToolTip( this.btnFaster, "Anzeige beschleunigen. Die Daten werden schneller übermittelt. Sollte es zu Übert" +
                    "ragungsfehlern kommen, muss die Geschwindigkeit verlangsamt werden." );
            this.btnFaster.UseVisualStyleBackColor = true;
            this.btnFaster.Click += new System.EventHandler( this.btnFaster_Click );
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // panelPic
            // 
            this.panelPic.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelPic.Controls.Add( this.picImage );
            this.panelPic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPic.Location = new System.Drawing.Point( 0, 0 );
            this.panelPic.Name = "panelPic";
            this.panelPic.Padding = new System.Windows.Forms.Padding( 30, 10, 30, 10 );
            this.panelPic.Size = new System.Drawing.Size( 277, 113 );
            this.panelPic.TabIndex = 29;
            this.toolTip1.SetToolTip( this.panelPic, "test" );
            // 
            // picImage
            // 
            this.picImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picImage.Location = new System.Drawing.Point( 30, 10 );
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size( 217, 93 );
            this.picImage.Speed = 30;
            this.picImage.TabIndex = 16;
            this.picImage.Text = "optTanControl1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point( 0, 55 );
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add( this.panelPic );
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add( this.txtText );
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding( 4 );
            this.splitContainer1.Size = new System.Drawing.Size( 277, 325 );
            this.splitContainer1.SplitterDistance = 113;
            this.splitContainer1.TabIndex = 28;
            // 
            // txtText
            // 
            this.txtText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtText.Location = new System.Drawing.Point( 4, 4 );
            this.txtText.Name = "txtText";
            this.txtText.ReadOnly = true;
            this.txtText.Size = new System.Drawing.Size( 269, 200 );
            this.txtText.TabIndex = 29;
            this.txtText.Text = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add( this.panel2 );
            this.panel1.Controls.Add( this.panel3 );
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point( 0, 0 );
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size( 277, 55 );
            this.panel1.TabIndex = 0;
            // 
            // frmOptTan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 277, 380 );
            this.Controls.Add( this.splitContainer1 );
            this.Controls.Add( this.panel1 );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size( 200, 300 );
            this.Name = "frmOptTan";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Optische TAN";
            this.TopMost = true;
            this.Load += new System.EventHandler( this.frmOptTan_Load );
            this.SizeChanged += new System.EventHandler( this.frmOptTan_SizeChanged );
            this.Move += new System.EventHandler( this.frmOptTan_Move );
            this.panel2.ResumeLayout( false );
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout( false );
            this.panel3.PerformLayout();
            this.panelPic.ResumeLayout( false );
            this.splitContainer1.Panel1.ResumeLayout( false );
            this.splitContainer1.Panel2.ResumeLayout( false );
            this.splitContainer1.ResumeLayout( false );
            this.panel1.ResumeLayout( false );
            this.ResumeLayout( false );

        }
    }
}
