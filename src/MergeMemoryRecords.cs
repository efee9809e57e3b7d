/*
 * Presents a window that collects memory record files (S-record, Intel hex, binary) into a list
 * and merges them into one output file whose format follows the save file's extension. Files enter
 * the list through the open dialog or, when enabled, drag and drop. The save handler checks for a
 * read-only target, sets up the progress bar, disables the form and hands the list to a background
 * worker. The worker loads each file, merges its memory into a fresh record, applies the gap
 * option chosen by the radio buttons and fill byte box, optionally appends collected special
 * lines, saves, and reports each stage through the progress events. The completed handler
 * re-enables the form and lists, under the warning button, the files whose merge call returned
 * true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;

using DatasetReadWrite.Utils;

namespace DatasetReadWrite
{    
    public class MergeMemoryRecords : Form
	{
		/// <summary>
		/// Set both when saving starts and again at the start of the worker from the save dialog's
		/// file name; read for the read-only check and as the output path.
		/// </summary>
		FileInfo file_to_create;
        /// <summary>
        /// Byte written into address gaps; starts at 0xFF to match the text box's initial "FF" and
        /// changes only when the box holds valid hex.
        /// </summary>
        byte fillDataValue { get; set;}
        /// <summary>
        /// The two gap flags mirror the radio buttons and are read by the worker. overwriteReadOnly
        /// is reset to true on every save and passed to SaveRecord.
        /// </summary>
        bool fillDataChecked, removeDataChecked, overwriteReadOnly;
        /// <summary>
        /// Rebuilt at the start of each worker run, so it stays null until the first merge; the
        /// completed handler checks for that.
        /// </summary>
        List<string> overrideFiles;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripFileRecords;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exploreToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialogRecord;
        private System.Windows.Forms.SaveFileDialog saveFileDialogRecord;
        private System.Windows.Forms.SplitContainer splitContainerFileRec;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.ListBox listBoxFileRecords;
        private System.ComponentModel.BackgroundWorker backgroundWorkerMerge;
        private System.Windows.Forms.StatusStrip statusStripSt;
        private System.Windows.Forms.ToolStripProgressBar progressBarSaving;
        private System.Windows.Forms.TextBox textBoxFillData;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelWorkState;
        private System.Windows.Forms.GroupBox groupBoxGaps;
        private System.Windows.Forms.RadioButton radioButtonFill;
        private System.Windows.Forms.RadioButton radioButtonRemoveGaps;
        private System.Windows.Forms.RadioButton radioButtonNone;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButtonWarning;
		
        /// <summary>
        /// Same setup as the parameterless constructor, plus optional drag and drop on the list
        /// box; if enabling it fails, a message is shown and the form still works without it.
        /// </summary>
        public MergeMemoryRecords(bool dragdropEnable)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			fillDataValue = 0xFF;
            fillDataChecked = false;
            removeDataChecked = false;
            overwriteReadOnly = false;
            
			// Replaces the designer image with the system warning icon; it stays hidden until a
			// merge reports files.
			toolStripSplitButtonWarning.Image = SystemIcons.Warning.ToBitmap();
			toolStripSplitButtonWarning.Visible = false;
			
			//if we can, let's activate drag and drop
            if (dragdropEnable) {
                // Setting AllowDrop can throw, for example when the thread is not in
                // single-threaded apartment mode.
                try {
                    listBoxFileRecords.AllowDrop = true;
                    listBoxFileRecords.DragDrop += new DragEventHandler(listBoxFileRecords_DragDrop);
                    listBoxFileRecords.DragEnter += new DragEventHandler(listBoxFileRecords_DragEnter);
                } catch (Exception ex) {
                    MessageBox.Show("Drag and Drop not allowed" + Environment.NewLine + ex.Message);
                }
            }
		}
        /// <summary>
        /// Builds the form without drag and drop, since the list box drag handlers are wired only
        /// by the other constructor.
        /// </summary>
        public MergeMemoryRecords()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            fillDataValue = 0xFF;
            fillDataChecked = false;
            removeDataChecked = false;
            overwriteReadOnly = false;

            toolStripSplitButtonWarning.Image = SystemIcons.Warning.ToBitmap();
            toolStripSplitButtonWarning.Visible = false;
        }
        /// <summary>
        /// Hides rather than overrides Form.Show, so this runs only through a MergeMemoryRecords
        /// reference. SetCompatibleTextRenderingDefault throws once any window exists in the
        /// application, which is why exceptions are swallowed.
        /// </summary>
        public new void Show()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
            }
            catch { }
            base.Show();
        }
        /// <summary>
        /// Same visual style setup as Show, for the modal case.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
            }
            catch { }
            return base.ShowDialog();
        }

        #region Form Buttons
		/// <summary>
		/// Adds each picked path that still exists as a FileInfo; the worker later casts every list
		/// item back to FileInfo. The same file can be added more than once.
		/// </summary>
		void buttonAdd_Click(object sender, EventArgs e)
		{
			if (openFileDialogRecord.ShowDialog() == DialogResult.OK)
			{
				foreach( string s in openFileDialogRecord.FileNames){
					FileInfo t = new FileInfo(s);
			        if( t.Exists ) {
			        	listBoxFileRecords.Items.Add( t );
			        }
				}
			}
		}

		void buttonSave_Click(object sender, EventArgs e)
		{
			if (saveFileDialogRecord.ShowDialog() == DialogResult.OK)
			{					
                // Stays true unless the target exists, is read-only and the user answers No; in
                // that case no merge starts.
                overwriteReadOnly = true;
                //create the file with record file
                file_to_create = new FileInfo(saveFileDialogRecord.FileName);
                if (file_to_create.Exists && file_to_create.Attributes.IsAttributeSet(FileAttributes.ReadOnly))
                {
                    if (MessageBox.Show("File is ReadOnly, Want to overwrite it anyway?", "Read Only File", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                    {
                        overwriteReadOnly = false;
                    }
                }

                if (overwriteReadOnly) {
                    toolStripStatusLabelWorkState.Visible = true;
                    toolStripSplitButtonWarning.Visible = false;
                    progressBarSaving.Visible = true;
                    progressBarSaving.Value = 0;
                    progressBarSaving.Step = 1;
                    // The worker makes one step per file plus "Saving Record" and "Waiting
                    // Confirmation", and one more only when special lines exist. With 4 files,
                    // Maximum is 7 and the bar reaches 6 or 7.
                    progressBarSaving.Maximum = listBoxFileRecords.Items.Count + 3;

                    toolStripStatusLabelWorkState.Text = "Starting";
                    // Disabling the whole form keeps the list unchanged and blocks a second save
                    // while the worker runs; RunWorkerCompleted enables it again.
                    Enabled = false;

                    // The list box's own item collection is passed, not a copy, and the worker
                    // enumerates it on another thread.
                    backgroundWorkerMerge.RunWorkerAsync(listBoxFileRecords.Items);
                }
			}
		}
		
		/// <summary>
		/// Shared by the context menu's Remove item and the Remove Record button; removes only the
		/// selected item.
		/// </summary>
		void removeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if( listBoxFileRecords.SelectedIndices.Count > 0){
				listBoxFileRecords.Items.Remove(listBoxFileRecords.SelectedItem);
				listBoxFileRecords.ClearSelected();
			}			
		}
		#endregion 
		#region List Box Events
		/// <summary>
		/// A right click first selects the item under the pointer so Remove and Explore act on it.
		/// IndexFromPoint returns a negative value over empty space, so there the selection is just
		/// cleared and no menu appears.
		/// </summary>
		void listBoxFileRecords_MouseDown(object sender, MouseEventArgs e)
	    {
	        ListBox lb = sender as ListBox;
	        if(e.Button == MouseButtons.Right)
	        {
	             // Select the item under the mouse pointer.
	             lb.ClearSelected();
	             if( !(lb.IndexFromPoint(e.X, e.Y) < 0) ){
	             	lb.SetSelected(lb.IndexFromPoint(e.X, e.Y), true);
	             	contextMenuStripFileRecords.Show(lb, e.Location);
	             }                

	        }
	    }
	    /// <summary>
	    /// Opens Explorer with the selected file highlighted, using the "/select" argument.
	    /// </summary>
	    void exploreToolStripMenuItem_Click(object sender, EventArgs e)
	    {
	        if(listBoxFileRecords.SelectedIndices.Count > 0) {
	        	FileInfo file = listBoxFileRecords.SelectedItem as FileInfo;
	        	if (file != null)
	        	{
	        		string filePath = file.FullName;
	                string argument = string.Format("/e, /select, \"{0}\"", filePath);
	                ProcessStartInfo ProcInfo = new ProcessStartInfo();
	                ProcInfo.FileName = "explorer.exe";
	                ProcInfo.Arguments = argument;
	                Process.Start(ProcInfo);
	        	}
	        }
	    }

	    /// <summary>
	    /// Keeps only dropped paths that exist and end in .s19, .mot, .bin or .hex, compared in
	    /// lower case; other files are skipped without a message.
	    /// </summary>
	    void listBoxFileRecords_DragDrop(object sender, DragEventArgs e)
	    {
	        if (e.Data.GetDataPresent(DataFormats.FileDrop))
	        {
	            string[] Files = (string[])e.Data.GetData(DataFormats.FileDrop);
	            try{
	            	foreach (string s in Files)
		            {
			        	FileInfo t = new FileInfo(s);
			        	if( t.Exists && (t.Extension.ToLower() == ".s19" || t.Extension.ToLower() == ".mot" || t.Extension.ToLower() == ".bin" || t.Extension.ToLower() == ".hex") ) {
				            listBoxFileRecords.Items.Add( t );
				        }

		            }
	            } catch(Exception ex) {
	                MessageBox.Show(ex.Message);
	            }
	        }
	    }
	    /// <summary>
	    /// Only file drops get the Copy effect; anything else gets None, so DragDrop is not raised
	    /// for it.
	    /// </summary>
	    void listBoxFileRecords_DragEnter(object sender, DragEventArgs e)
	    {

	        if (e.Data.GetDataPresent(DataFormats.FileDrop))
	            e.Effect = DragDropEffects.Copy;
	        else
	            e.Effect = DragDropEffects.None;
	    }
	    #endregion
	    #region Background worker events
	    /// <summary>
	    /// Runs on a worker thread. Any exception stops the merge and is shown in a message box,
	    /// and RunWorkerCompleted still runs.
	    /// </summary>
	    void backgroundWorkerMerge_DoWork(object sender, DoWorkEventArgs e)
	    {
	        try
	        {
	            List<RecordLine> specialLines = new List<RecordLine>();
	            overrideFiles = new List<string>();
	            file_to_create = new FileInfo(saveFileDialogRecord.FileName);

	            // The output format comes only from the save file's extension. ".s19" and ".mot"
	            // are written as S-record, ".bin" as binary, anything else as INTEL_HEX.
	            RecordFile.RecordType new_file_type = RecordFile.RecordType.INTEL_HEX;
	            if (file_to_create.Extension.ToLower() == ".s19" || file_to_create.Extension.ToLower() == ".mot")
	            {
	                new_file_type = RecordFile.RecordType.MOTOROLA_SREC;
	            }
	            else if (file_to_create.Extension.ToLower() == ".bin")
	            {
	                new_file_type = RecordFile.RecordType.BINARY;
	            }

	            // Empty target record in the chosen format; every input is merged into it in list
	            // order.
	            RecordFile baseFile = new RecordFile(16, new_file_type);
	            RecordFile tmpFile;

	            // Each file sends a text-only report before loading and a step report after
	            // merging, which the progress bar maximum counts on.
	            foreach (FileInfo fileInfo in (e.Argument as ListBox.ObjectCollection))
	            {
	                backgroundWorkerMerge.ReportProgress(0, "Merging File " + fileInfo.Name);
	                tmpFile = new RecordFile(fileInfo.FullName);
	                //copy special lines to already process
                    if (tmpFile.MemoryRecord.HaveSpecialLines)
	                {
	                    // Special lines are gathered from every file, duplicates included: count
	                    // and header lines from S-record inputs, start address lines from the
	                    // others.
	                    if (tmpFile.isS19)
	                    {
	                        foreach (SRecordLine line in (tmpFile.MemoryRecord as SRecord).Lines.Where(l => l.RecordType == SRecordTypeDef.RECORD_COUNT ||
	                                                                                                         l.RecordType == SRecordTypeDef.RECORD_COUNT_3B ||
	                                                                                                         l.RecordType == SRecordTypeDef.BLOCK_HEADER))
	                        {
	                            specialLines.Add(line);
	                        }
	                    }
	                    else
	                    {
	                        foreach (HexRecordLine line in (tmpFile.MemoryRecord as HexRecord).Lines.Where(l => l.RecordType == HexRecordTypeDef.START_LINEAR_ADDRESS ||
	                                                                                                         l.RecordType == HexRecordTypeDef.START_SEGMENT_ADDRESS))
	                        {
	                            specialLines.Add(line);
	                        }
	                    }
	                }
	                //start to add data
	                if (baseFile.MemoryRecord.MergeMemoryRecords(tmpFile.MemoryRecord))
	                {
	                    // Recorded for the warning drop-down shown after completion.
	                    overrideFiles.Add(fileInfo.Name);
	                }
	                backgroundWorkerMerge.ReportProgress(1, "Merged File " + fileInfo.Name);
	            }

	            // Each radio handler writes its flag on both check and uncheck, and the buttons
	            // share a group box, so at most one of the two gap steps runs.
	            backgroundWorkerMerge.ReportProgress(0, "Filling Gaps");
	            //try to fill with data
	            if (fillDataChecked)
	            {
	                baseFile.MemoryRecord.FillAddressGapsOnData(fillDataValue);
	            }
	            //try to remove gaps
	            if (removeDataChecked)
	            {
	                baseFile.MemoryRecord.RemoveAddressGapsOnData();
	            }
	            //add special lines if wanted
	            if (specialLines.Count > 0)
	            {
	                // The step report here is the optional one that the extra 1 in the progress
	                // bar maximum allows for.
	                backgroundWorkerMerge.ReportProgress(1, "Waiting Confirmation");
	                if (MessageBox.Show("Some of the records have special instructions lines." + Environment.NewLine + "Do you want to add to merged file?",
	                                    "Merge with Special Instructions", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
	                {
                        // Only lines of the target's own kind are added: S-record lines to an
                        // S-record target, hex lines to a HexRecord target. HaveSpecialLines is
                        // set only when at least one line is added.
                        if (baseFile.isS19)
	                    {
	                        foreach (SRecordLine s in specialLines.Where(l => l is SRecordLine))
	                        {
	                            (baseFile.MemoryRecord as SRecord).Lines.Add(s);
	                            baseFile.MemoryRecord.HaveSpecialLines = true;
	                        }
	                    }
	                    else if (baseFile.MemoryRecord is HexRecord)
	                    {
	                        foreach (HexRecordLine h in specialLines.Where(l => l is HexRecordLine))
	                        {
	                            (baseFile.MemoryRecord as HexRecord).Lines.Add(h);
	                            baseFile.MemoryRecord.HaveSpecialLines = true;
	                        }
	                    }                        
	                }
	            }

	            backgroundWorkerMerge.ReportProgress(1, "Saving Record");
	            // The overwrite flag carries the user's read-only answer from the save handler.
	            baseFile.SaveRecord(file_to_create.FullName,overwriteReadOnly);

	            backgroundWorkerMerge.ReportProgress(1, "Waiting Confirmation");
	            if (MessageBox.Show("Files Merged into " + saveFileDialogRecord.FileName + Environment.NewLine + "Do you want to open the containing folder?", "Success", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
	            {
	                string filePath = file_to_create.FullName;
	                string argument = string.Format("/e, /select, \"{0}\"", filePath);
	                ProcessStartInfo ProcInfo = new ProcessStartInfo();
	                ProcInfo.FileName = "explorer.exe";
	                ProcInfo.Arguments = argument;
	                Process.Start(ProcInfo);
	            }
	        }
	        catch (Exception ex)
	        {
	            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
	        }        

	    }

	    /// <summary>
	    /// Runs on the UI thread. The warning drop-down is rebuilt each run; when no file is listed
	    /// it stays hidden, as the save handler left it.
	    /// </summary>
	    void backgroundWorkerMerge_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
	    {
	        Enabled = true;
	        progressBarSaving.Visible = false;
	        toolStripStatusLabelWorkState.Visible = false;
	        if (overrideFiles != null && overrideFiles.Count > 0)
	        {
	            toolStripSplitButtonWarning.DropDownItems.Clear();
	            toolStripSplitButtonWarning.Visible = true;
	            foreach (string s in overrideFiles)
	            {
	                toolStripSplitButtonWarning.DropDownItems.Add(s + " has some address that overwrite previous files values");
	            }
	        }

	    }

	    /// <summary>
	    /// Percentage 0 only updates the label, and any positive value advances one step (Step is
	    /// 1). Every report from the worker carries a string.
	    /// </summary>
	    void backgroundWorkerMerge_ProgressChanged(object sender, ProgressChangedEventArgs e)
	    {
	        if (e.ProgressPercentage > 0)
	        {
	            progressBarSaving.PerformStep();
	        }
	        toolStripStatusLabelWorkState.Text = e.UserState.ToString();
	    }
	    #endregion

	    #region Gap functions
	    /// <summary>
	    /// Holds at most two hex digits. An empty box leaves the fill byte unchanged; typing "a"
	    /// gives "A" and 0x0A. Typing "G" fails to parse, so the text is reset to the last valid
	    /// byte, for example "FF".
	    /// </summary>
	    void textBoxFillData_TextChanged(object sender, EventArgs e)
	    {
	        TextBox tb = sender as TextBox;
	        if (tb.Text != "")
	        {
	            // Writing Text raises TextChanged again. The second pass sees text that is already
	            // upper case, so it does not loop. Writing Text also moves the caret to the start,
	            // so it is put back for the next digit.
	            int caret = tb.SelectionStart;
	            tb.Text = tb.Text.ToUpper();
	            tb.SelectionStart = caret;
	            try
	            {
	                fillDataValue = Convert.ToByte(tb.Text, 16);
	            }
	            catch
	            {
	                // Writing Text raises TextChanged again, and that pass parses the restored
	                // text.
	                tb.Text = fillDataValue.ToString("X2");
	            }
	        }
	    }

	    void radioButtonFill_CheckedChanged(object sender, EventArgs e)
	    {
	        fillDataChecked = (sender as RadioButton).Checked;
	    }

	    void radioButtonRemoveGaps_CheckedChanged(object sender, EventArgs e)
	    {
	        removeDataChecked = (sender as RadioButton).Checked;
	    }
	    /// <summary>
	    /// Leaving gaps clears both flags, so the worker neither fills nor removes gaps.
	    /// </summary>
	    void radioButtonNone_CheckedChanged(object sender, EventArgs e)
	    {
	        if ((sender as RadioButton).Checked)
	        {
	            removeDataChecked = false;
	            fillDataChecked = false;
	        }
	    }
	    #endregion
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds the designer's components, such as the context menu, which are
			// disposed with the form.
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. Remove Record shares the context menu's handler. Leave Gaps starts
        /// checked and the fill box starts at "FF", matching the constructor's defaults.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MergeMemoryRecords));
            this.contextMenuStripFileRecords = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exploreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialogRecord = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialogRecord = new System.Windows.Forms.SaveFileDialog();
            this.splitContainerFileRec = new System.Windows.Forms.SplitContainer();
            this.groupBoxGaps = new System.Windows.Forms.GroupBox();
            this.textBoxFillData = new System.Windows.Forms.TextBox();
            this.radioButtonFill = new System.Windows.Forms.RadioButton();
            this.radioButtonNone = new System.Windows.Forms.RadioButton();
            this.radioButtonRemoveGaps = new System.Windows.Forms.RadioButton();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.listBoxFileRecords = new System.Windows.Forms.ListBox();
            this.statusStripSt = new System.Windows.Forms.StatusStrip();
            this.progressBarSaving = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabelWorkState = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSplitButtonWarning = new System.Windows.Forms.ToolStripSplitButton();
            this.backgroundWorkerMerge = new System.ComponentModel.BackgroundWorker();
            this.contextMenuStripFileRecords.SuspendLayout();
            this.splitContainerFileRec.Panel1.SuspendLayout();
            this.splitContainerFileRec.Panel2.SuspendLayout();
            this.splitContainerFileRec.SuspendLayout();
            this.groupBoxGaps.SuspendLayout();
            this.statusStripSt.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripFileRecords
            // 
            this.contextMenuStripFileRecords.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripFileRecords.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeToolStripMenuItem,
            this.exploreToolStripMenuItem});
            this.contextMenuStripFileRecords.Name = "contextMenuStripFileRecords";
            this.contextMenuStripFileRecords.Size = new System.Drawing.Size(139, 56);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(138, 26);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // exploreToolStripMenuItem
            // 
            this.exploreToolStripMenuItem.Name = "exploreToolStripMenuItem";
            this.exploreToolStripMenuItem.Size = new System.Drawing.Size(138, 26);
            this.exploreToolStripMenuItem.Text = "Explore";
            this.exploreToolStripMenuItem.Click += new System.EventHandler(this.exploreToolStripMenuItem_Click);
            // 
            // openFileDialogRecord
            // 
            this.openFileDialogRecord.AutoUpgradeEnabled = false;
            this.openFileDialogRecord.Filter = "File Records (*.s19; *.hex; *.mot; *.bin)|*.s19;*.hex;*.mot;*.bin";
            this.openFileDialogRecord.Multiselect = true;
            // 
            // saveFileDialogRecord
            // 
            this.saveFileDialogRecord.AutoUpgradeEnabled = false;
            this.saveFileDialogRecord.Filter = "SRecord (*.s19)|*.s19|Intel Hex Record (*.hex)|*.hex|Motorola Hex Record (*.mot)|*.mot|Binary(*.bin)|*.bin";
            // 
            // splitContainerFileRec
            // 
            this.splitContainerFileRec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerFileRec.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerFileRec.Location = new System.Drawing.Point(0, 0);
            this.splitContainerFileRec.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.splitContainerFileRec.Name = "splitContainerFileRec";
            this.splitContainerFileRec.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerFileRec.Panel1
            // 
            this.splitContainerFileRec.Panel1.Controls.Add(this.groupBoxGaps);
            this.splitContainerFileRec.Panel1.Controls.Add(this.buttonSave);
            this.splitContainerFileRec.Panel1.Controls.Add(this.buttonRemove);
            this.splitContainerFileRec.Panel1.Controls.Add(this.buttonAdd);
            // 
            // splitContainerFileRec.Panel2
            // 
            this.splitContainerFileRec.Panel2.Controls.Add(this.listBoxFileRecords);
            this.splitContainerFileRec.Panel2.Controls.Add(this.statusStripSt);
            this.splitContainerFileRec.Size = new System.Drawing.Size(515, 288);
            this.splitContainerFileRec.SplitterDistance = 72;
            this.splitContainerFileRec.SplitterWidth = 5;
            this.splitContainerFileRec.TabIndex = 3;
            // 
            // groupBoxGaps
            // 
            this.groupBoxGaps.Controls.Add(this.textBoxFillData);
            this.groupBoxGaps.Controls.Add(this.radioButtonFill);
            this.groupBoxGaps.Controls.Add(this.radioButtonNone);
            this.groupBoxGaps.Controls.Add(this.radioButtonRemoveGaps);
            this.groupBoxGaps.Location = new System.Drawing.Point(181, 5);
            this.groupBoxGaps.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBoxGaps.Name = "groupBoxGaps";
            this.groupBoxGaps.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBoxGaps.Size = new System.Drawing.Size(189, 80);
            this.groupBoxGaps.TabIndex = 5;
            this.groupBoxGaps.TabStop = false;
            this.groupBoxGaps.Text = "Gaps";
            // 
            // textBoxFillData
            // 
            this.textBoxFillData.Location = new System.Drawing.Point(147, 36);
            this.textBoxFillData.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxFillData.MaxLength = 2;
            this.textBoxFillData.Name = "textBoxFillData";
            this.textBoxFillData.Size = new System.Drawing.Size(28, 22);
            this.textBoxFillData.TabIndex = 2;
            this.textBoxFillData.Text = "FF";
            this.textBoxFillData.TextChanged += new System.EventHandler(this.textBoxFillData_TextChanged);
            // 
            // radioButtonFill
            // 
            this.radioButtonFill.AutoSize = true;
            this.radioButtonFill.Location = new System.Drawing.Point(13, 37);
            this.radioButtonFill.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.radioButtonFill.Name = "radioButtonFill";
            this.radioButtonFill.Size = new System.Drawing.Size(134, 21);
            this.radioButtonFill.TabIndex = 4;
            this.radioButtonFill.Text = "Fill Gaps With 0x";
            this.radioButtonFill.UseVisualStyleBackColor = true;
            this.radioButtonFill.CheckedChanged += new System.EventHandler(this.radioButtonFill_CheckedChanged);
            // 
            // radioButtonNone
            // 
            this.radioButtonNone.AutoSize = true;
            this.radioButtonNone.Checked = true;
            this.radioButtonNone.Location = new System.Drawing.Point(13, 17);
            this.radioButtonNone.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.radioButtonNone.Name = "radioButtonNone";
            this.radioButtonNone.Size = new System.Drawing.Size(106, 21);
            this.radioButtonNone.TabIndex = 3;
            this.radioButtonNone.TabStop = true;
            this.radioButtonNone.Text = "Leave Gaps";
            this.radioButtonNone.UseVisualStyleBackColor = true;
            this.radioButtonNone.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
            // 
            // radioButtonRemoveGaps
            // 
            this.radioButtonRemoveGaps.AutoSize = true;
            this.radioButtonRemoveGaps.Location = new System.Drawing.Point(13, 55);
            this.radioButtonRemoveGaps.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.radioButtonRemoveGaps.Name = "radioButtonRemoveGaps";
            this.radioButtonRemoveGaps.Size = new System.Drawing.Size(119, 21);
            this.radioButtonRemoveGaps.TabIndex = 3;
            this.radioButtonRemoveGaps.Text = "Remove Gaps";
            this.radioButtonRemoveGaps.UseVisualStyleBackColor = true;
            this.radioButtonRemoveGaps.CheckedChanged += new System.EventHandler(this.radioButtonRemoveGaps_CheckedChanged);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(11, 60);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(163, 25);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "Save Record";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(11, 36);
            this.buttonRemove.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(163, 23);
            this.buttonRemove.TabIndex = 0;
            this.buttonRemove.Text = "Remove Record";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(11, 11);
            this.buttonAdd.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(163, 23);
            this.buttonAdd.TabIndex = 0;
            this.buttonAdd.Text = "Add Record";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // listBoxFileRecords
            // 
            this.listBoxFileRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxFileRecords.FormattingEnabled = true;
            this.listBoxFileRecords.ItemHeight = 16;
            this.listBoxFileRecords.Location = new System.Drawing.Point(0, 0);
            this.listBoxFileRecords.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.listBoxFileRecords.Name = "listBoxFileRecords";
            this.listBoxFileRecords.Size = new System.Drawing.Size(515, 185);
            this.listBoxFileRecords.TabIndex = 0;
            this.listBoxFileRecords.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxFileRecords_MouseDown);
            // 
            // statusStripSt
            // 
            this.statusStripSt.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStripSt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progressBarSaving,
            this.toolStripStatusLabelWorkState,
            this.toolStripSplitButtonWarning});
            this.statusStripSt.Location = new System.Drawing.Point(0, 185);
            this.statusStripSt.Name = "statusStripSt";
            this.statusStripSt.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStripSt.Size = new System.Drawing.Size(515, 26);
            this.statusStripSt.TabIndex = 1;
            this.statusStripSt.Text = "statusStrip1";
            // 
            // progressBarSaving
            // 
            this.progressBarSaving.Name = "progressBarSaving";
            this.progressBarSaving.Size = new System.Drawing.Size(133, 25);
            this.progressBarSaving.Step = 1;
            this.progressBarSaving.Visible = false;
            // 
            // toolStripStatusLabelWorkState
            // 
            this.toolStripStatusLabelWorkState.Name = "toolStripStatusLabelWorkState";
            this.toolStripStatusLabelWorkState.Size = new System.Drawing.Size(64, 21);
            this.toolStripStatusLabelWorkState.Text = "Working";
            this.toolStripStatusLabelWorkState.Visible = false;
            // 
            // toolStripSplitButtonWarning
            // 
            this.toolStripSplitButtonWarning.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButtonWarning.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButtonWarning.Image")));
            this.toolStripSplitButtonWarning.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButtonWarning.Name = "toolStripSplitButtonWarning";
            this.toolStripSplitButtonWarning.Size = new System.Drawing.Size(39, 24);
            this.toolStripSplitButtonWarning.Text = "toolStripSplitButtonWarning";
            // 
            // backgroundWorkerMerge
            // 
            this.backgroundWorkerMerge.WorkerReportsProgress = true;
            this.backgroundWorkerMerge.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerMerge_DoWork);
            this.backgroundWorkerMerge.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerMerge_ProgressChanged);
            this.backgroundWorkerMerge.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerMerge_RunWorkerCompleted);
            // 
            // MergeMemoryRecords
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(515, 288);
            this.Controls.Add(this.splitContainerFileRec);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MinimumSize = new System.Drawing.Size(519, 291);
            this.Name = "MergeMemoryRecords";
            this.Text = "Merge Memory Records";
            this.contextMenuStripFileRecords.ResumeLayout(false);
            this.splitContainerFileRec.Panel1.ResumeLayout(false);
            this.splitContainerFileRec.Panel2.ResumeLayout(false);
            this.splitContainerFileRec.Panel2.PerformLayout();
            this.splitContainerFileRec.ResumeLayout(false);
            this.groupBoxGaps.ResumeLayout(false);
            this.groupBoxGaps.PerformLayout();
            this.statusStripSt.ResumeLayout(false);
            this.statusStripSt.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
	}
}
