/*
 * Edits a working copy of a list of PluginStatus entries, shown as a tree in which group plugins
 * (those implementing IHKPluginGroup) hold their members. A tree node is tied to its entry only by
 * its Text matching PluginStatus.Name, so names are kept unique by adding a "~n" suffix whenever
 * entries are added, edited, dropped or imported. Buttons open form_edit to add or edit an entry,
 * remove entries (optionally keeping a group's members), and replace the whole list from an old
 * CSV file. Drag and drop moves nodes or creates entries from dropped files or URLs. Each change
 * updates both the tree and m_pluginList, sets GroupName from the node's new parent, and uses an
 * image list keyed by plugin name, with a shared fallback image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace HKLaunch
{
	/// <summary>
	/// 機能一覧を管理するフォーム。
	/// </summary>
	public class form_pluginList : form_base
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		#region メンバ定義

		/// <summary>
		/// Node Text is the only link back to a PluginStatus: every lookup compares node Text with
		/// PluginStatus.Name, so names must stay unique in m_pluginList for the right entry to be
		/// found.
		/// </summary>
		private System.Windows.Forms.TreeView tree_plugins;
		private System.Windows.Forms.ImageList img_nodes;
		private System.Windows.Forms.Button cmd_ok;
		private System.Windows.Forms.Button cmd_cancel;
		private Button cmd_add;
		private Button cmd_edit;
		private Button cmd_remove;
		private Button cmd_readCSV;
		private OpenFileDialog openFileDialog;
		private ToolTip toolTip;


		/// <summary>機能一覧</summary>
		private List<PluginStatus> m_pluginList;
		/// <summary>
		/// 未定義のアイコン画像のインデックス番号
		/// </summary>
		private int m_nothingIndex;		
		#endregion

		#region デストラクタ
		/// <summary>
		/// components owns img_nodes and toolTip because both were created with it, so disposing it
		/// frees their resources; the base class handles the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナサポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tree_plugins = new System.Windows.Forms.TreeView();
			this.img_nodes = new System.Windows.Forms.ImageList(this.components);
			this.cmd_ok = new System.Windows.Forms.Button();
			this.cmd_cancel = new System.Windows.Forms.Button();
			this.cmd_add = new System.Windows.Forms.Button();
			this.cmd_edit = new System.Windows.Forms.Button();
			this.cmd_remove = new System.Windows.Forms.Button();
			this.cmd_readCSV = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// tree_plugins
			// 
			this.tree_plugins.AllowDrop = true;
			this.tree_plugins.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tree_plugins.ImageIndex = 0;
			this.tree_plugins.ImageList = this.img_nodes;
			this.tree_plugins.Location = new System.Drawing.Point(12, 12);
			this.tree_plugins.Name = "tree_plugins";
			this.tree_plugins.SelectedImageIndex = 0;
			this.tree_plugins.Size = new System.Drawing.Size(287, 313);
			this.tree_plugins.TabIndex = 0;
			this.tree_plugins.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tree_plugins_NodeMouseDoubleClick);
			this.tree_plugins.DragDrop += new System.Windows.Forms.DragEventHandler(this.tree_plugins_DragDrop);
			this.tree_plugins.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tree_plugins_ItemDrag);
			this.tree_plugins.DragOver += new System.Windows.Forms.DragEventHandler(this.tree_plugins_DragOver);
			// 
			// img_nodes
			// 
			this.img_nodes.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.img_nodes.ImageSize = new System.Drawing.Size(16, 16);
			this.img_nodes.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // cmd_ok
            // 
            this.cmd_ok.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cmd_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmd_ok.Location = new System.Drawing.Point(224, 331);
            this.cmd_ok.Name = "cmd_ok";
            this.cmd_ok.Size = new System.Drawing.Size(75, 23);
            this.cmd_ok.TabIndex = 5;
            this.cmd_ok.Text = "OK";
            this.toolTip.SetToolTip(this.cmd_ok, "機能一覧を保存します。");
            this.cmd_ok.UseVisualStyleBackColor = true;
            // 
            // cmd_cancel
            // 
            this.cmd_cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cmd_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmd_cancel.Location = new System.Drawing.Point(305, 331);
            this.cmd_cancel.Name = "cmd_cancel";
            this.cmd_cancel.Size = new System.Drawing.Size(75, 23);
            this.cmd_cancel.TabIndex = 6;
            this.cmd_cancel.Text = "キャンセル";
            this.toolTip.SetToolTip(this.cmd_cancel, "保存せずに閉じます。");
            this.cmd_cancel.UseVisualStyleBackColor = true;
            // 
            // cmd_add
            // 
            this.cmd_add.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmd_add.Location = new System.Drawing.Point(305, 12);
            this.cmd_add.Name = "cmd_add";
            this.cmd_add.Size = new System.Drawing.Size(75, 23);
            this.cmd_add.TabIndex = 1;
            this.cmd_add.Text = "追加(&A)";
            this.toolTip.SetToolTip(this.cmd_add, "機能を追加します。");
            this.cmd_add.UseVisualStyleBackColor = true;
            this.cmd_add.Click += new EventHandler(this.cmd_add_Click);
            // 
            // cmd_edit
            // 
            this.cmd_edit.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmd_edit.Location = new System.Drawing.Point(305, 41);
            this.cmd_edit.Name = "cmd_edit";
            this.cmd_edit.Size = new System.Drawing.Size(75, 23);
            this.cmd_edit.TabIndex = 2;
            this.cmd_edit.Text = "編集(&E)";
            this.toolTip.SetToolTip(this.cmd_edit, "機能を編集します。");
            this.cmd_edit.UseVisualStyleBackColor = true;
            this.cmd_edit.Click += new EventHandler(this.cmd_edit_Click);
            // 
            // cmd_remove
            // 
            this.cmd_remove.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmd_remove.Location = new System.Drawing.Point(305, 70);
            this.cmd_remove.Name = "cmd_remove";
            this.cmd_remove.Size = new System.Drawing.Size(75, 23);
            this.cmd_remove.TabIndex = 3;
            this.cmd_remove.Text = "削除(&R)";
            this.toolTip.SetToolTip(this.cmd_remove, "機能を削除します。");
            this.cmd_remove.UseVisualStyleBackColor = true;
            this.cmd_remove.Click += new EventHandler(this.cmd_remove_Click);
            // 
            // cmd_readCSV
            // 
            this.cmd_readCSV.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cmd_readCSV.Location = new System.Drawing.Point(12, 331);
            this.cmd_readCSV.Name = "cmd_readCSV";
            this.cmd_readCSV.Size = new System.Drawing.Size(120, 23);
            this.cmd_readCSV.TabIndex = 4;
            this.cmd_readCSV.Text = "旧設定読み込み(&L)";
            this.toolTip.SetToolTip(this.cmd_readCSV, "旧バージョン(HotKey Launcher for Windows)の設定を取り込みます。");
            this.cmd_readCSV.UseVisualStyleBackColor = true;
            this.cmd_readCSV.Click += new EventHandler(this.cmd_readCSV_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "CSVファイル|*.csv|すべてのファイル|*.*";
            // 
            // form_pluginList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmd_cancel;
            this.ClientSize = new System.Drawing.Size(392, 366);
            this.Controls.Add(this.cmd_readCSV);
            this.Controls.Add(this.cmd_remove);
            this.Controls.Add(this.cmd_edit);
            this.Controls.Add(this.cmd_add);
            this.Controls.Add(this.cmd_cancel);
            this.Controls.Add(this.cmd_ok);
            this.Controls.Add(this.tree_plugins);
            this.MinimumSize = new System.Drawing.Size(320, 200);
            this.Name = "form_pluginList";
            this.SaveWindowLocation = true;
            this.SaveWindowSize = true;
            this.Text = "機能一覧";
            this.ResumeLayout(false);

		}
		#endregion
		#region イベント処理

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public form_pluginList( List<PluginStatus> pluginList )
		{
			//
			// Windows Form デザイナ サポートに必要
			//
			InitializeComponent();

			// The fallback image is added under the key "nothing" before any plugin icon, so its
			// index is known before expandPluginList builds the first node.
			img_nodes.Images.Add( "nothing", Properties.Resources.nothing );
			m_nothingIndex = img_nodes.Images.IndexOfKey( "nothing" );

			// The list is copied, so adding, removing or reordering entries changes only this
			// form's list, which PluginList returns; the PluginStatus objects are the same
			// references, so field changes such as GroupName or expandValue reach the caller's
			// entries too.
			m_pluginList = new List<PluginStatus>( pluginList );

			//
			// TreeView の初期化
			//
			expandPluginList( null, null );
		}

		/// <summary>
		/// 機能一覧。
		/// </summary>
		public List<PluginStatus> PluginList
		{
			get
			{
				return m_pluginList;
			}
			// Assigning a list does not rebuild tree_plugins, so the nodes keep showing the
			// previous list.
			set
			{
				m_pluginList = value;
			}
		}
		#endregion
		#region プライベート メソッド

		/// <summary>
		/// プラグイン一覧を TreeView に表示するためのノードに変換し追加します。
		/// </summary>
		/// <param name="groupName">対象とするグループ名。nullを指定すると一覧のトップレベルの要素が追加されます。</param>
		/// <param name="groupNode">groupNameに指定したグループの追加先ノード。groupName引数に合わせて指定してください。</param>
		private void expandPluginList( string groupName, TreeNode groupNode )
		{
			// Each call scans the whole list, and each group that gets a node starts another full
			// scan for its members. An entry whose GroupName names no group reachable from the
			// root is never given a node.
			foreach( PluginStatus pluginStatus in m_pluginList )
			{
				TreeNode newNode = null;

				// The top-level pass (null groupName) turns only entries with an empty GroupName
				// into root nodes; grouped entries wait for their group's recursive pass.
				if( String.IsNullOrEmpty( groupName ) )
				{
					//グループ引数が未定義であれば
					if( String.IsNullOrEmpty( pluginStatus.GroupName ) )
					{
						//プラグインのグループ未定義であれば
						//
						//TreeView のトップレベルにプラグイン名ノードを追加する
						newNode = this.addTreeNode( pluginStatus, null, false, false );
					}
					else
					{
						//プラグインにグループ定義があれば
						//
						//何もしない
					}
				}
				else
				{
					//プラグインにグループ引数が定義されていて
					if( pluginStatus.GroupName == groupName )
					{
						//指定したグループならば
						//
						//プラグイン名ノードをグループノードに追加する
						newNode = this.addTreeNode( pluginStatus, groupNode, false, true );
					}
					else
					{
						//指定したグループでなければ
						//
						//何もしない
					}
				}

				// Recursion happens only when a node was just added for a group, so its members
				// hang under that node. Example: group G at the root and entry X with GroupName
				// "G" gives G at the root, then X as G's child; a group inside G expands the same
				// way in turn.
				if( ( newNode != null ) && ( pluginStatus.Plugin is HKPlugin.IHKPluginGroup ) )
				{
					expandPluginList( pluginStatus.Name, newNode );
				}
			}
		}

		/// <summary>
		/// TreeView を操作 (ノード追加)し、PluginStatusで渡されたパラメータを
		/// 画面で確認できるようにする。
		/// 依存しているため、単独での利用は避けてください
		/// </summary>
		/// <param name="pluginStatus">アイコンファイル名、プラグイン名が渡される</param>
		/// <param name="targetNode">nullならルートに追加。</param>
		/// <param name="before">targetNodeの一つ前に追加する場合はtrue。後ろに追加する場合はfalse。</param>
		/// <param name="group">グループノード追加ならtrue。</param>
		/// <returns>追加したノード。</returns>
		private TreeNode addTreeNode( PluginStatus pluginStatus, TreeNode targetNode, bool before, bool group )
		{
			try
			{
				TreeNode newNode = new TreeNode( pluginStatus.Name );	//名前を付ける

				//アイコン表示の変更処理
				int iconIndex = img_nodes.Images.IndexOfKey( pluginStatus.Name );
				// Icons are cached in img_nodes under the plugin name, so a later node with the
				// same name reuses the stored image, and IconSmall is read only when no image has
				// that key yet.
				if( iconIndex == -1 )
				{
					if( pluginStatus.IconSmall != null )
					{
						img_nodes.Images.Add( pluginStatus.Name, pluginStatus.IconSmall );
						iconIndex = img_nodes.Images.IndexOfKey( pluginStatus.Name );
					}
					else
					{
						iconIndex = m_nothingIndex;	//ない場合はアイコン無しを使用
					}
				}

				// Only a failed key lookup can leave -1 here; the fallback index is then used so
				// the node never shows an arbitrary image.
				if( iconIndex != -1 )
				{
					newNode.ImageIndex = iconIndex;
					newNode.SelectedImageIndex = iconIndex;
				}
				else
				{
					newNode.ImageIndex = m_nothingIndex;
					newNode.SelectedImageIndex = m_nothingIndex;
				}

				// 追加
				if( group )
				{
					// With group set, targetNode must not be null or this throws.
					targetNode.Nodes.Add( newNode );
				}
				else if( targetNode == null )
				{
					tree_plugins.Nodes.Add( newNode );
				}
				else
				{
					TreeNodeCollection nodes;
					// The target's siblings live in its parent's collection, or in the tree's root
					// collection when the target is top level.
					if( targetNode.Parent != null )
					{
						nodes = targetNode.Parent.Nodes;
					}
					else
					{
						nodes = tree_plugins.Nodes;
					}
					int targetPos = nodes.IndexOf( targetNode );
					// Example: with the target at index 2, before=true inserts at 2 and pushes the
					// target to 3, while before=false inserts at 3, just after it.
					if( before )
					{
						nodes.Insert( targetPos, newNode );
					}
					else
					{
						nodes.Insert( targetPos + 1, newNode );
					}
				}
				return newNode;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// TreeView を操作 ( ノード編集 ) し、PluginStatus で渡されたパラメータを
		/// 画面で確認できるようにする。
		/// 依存しているため、単独での利用は避けてください
		/// </summary>
		/// <param name="node">eventで渡されたTreeViewEventArg.Nodeが渡されてくる</param>
		/// <param name="pluginStatus">アイコンファイル名、プラグイン名が渡される</param>
		/// <param name="orgName">元の名前(無いと一つ前のが消えません)</param>
		/// <param name="orgGroupName">元のグループ名(移動処理のため)</param>
		private void modifyTreeNode( PluginStatus pluginStatus, TreeNode node, string orgName, string orgGroupName )
		{
			try
			{
				//アイコン表示の変更処理
				int iconIndex = img_nodes.Images.IndexOfKey( orgName );
				// The image is looked up under the old name. Renaming its key and replacing the
				// image in that slot keeps every node that already uses this index showing the new
				// icon, so node indices are left alone in this branch.
				if( iconIndex != -1 )
				{
					//Image変更
					img_nodes.Images.SetKeyName( iconIndex, pluginStatus.Name );
					if( pluginStatus.IconSmall != null )
					{
						img_nodes.Images[iconIndex] = pluginStatus.IconSmall.ToBitmap();
					}
					else
					{
						// The slot keeps this plugin's key, so it gets its own copy of the
						// fallback bitmap instead of being pointed at m_nothingIndex.
						img_nodes.Images[iconIndex] = Properties.Resources.nothing.ToBitmap();
					}
				}
				else
				{
					// No image was stored under the old name (the node was showing the fallback),
					// so a new image is added when the entry now has an icon.
					if( pluginStatus.IconSmall != null )
					{
						img_nodes.Images.Add( pluginStatus.Name, pluginStatus.IconSmall );
						iconIndex = img_nodes.Images.IndexOfKey( pluginStatus.Name );
					}
					else
					{
						iconIndex = m_nothingIndex;		//ない場合はアイコン無しを使用
					}

					if( iconIndex != -1 )
					{
						node.ImageIndex = iconIndex;
						node.SelectedImageIndex = iconIndex;
					}
					else
					{
						node.ImageIndex = m_nothingIndex;
						node.SelectedImageIndex = m_nothingIndex;
					}
				}
				//Text変更
				node.Text = pluginStatus.Name;


				//移動処理
				if( pluginStatus.GroupName != orgGroupName )
				{
					// moveTreeNodeToGroup appends the node at the end of the new group or of the
					// root; if no node carries the new group name, the node stays where it is.
					this.moveTreeNodeToGroup( pluginStatus.GroupName, node );
				}

			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// ノードを削除する。親ノードが指定された場合、内部の子ノードを全て削除します。
		/// </summary>
		/// <param name="node">削除するノード</param>
		private void removeTreeNode( TreeNode node )
		{
			try
			{
				//子ノードがある場合は再起処理
				TreeNode[] childNodes = new TreeNode[node.Nodes.Count];
				// Children are copied to an array first because each recursive call removes a node
				// from node.Nodes, which would disturb a loop over the live collection.
				node.Nodes.CopyTo( childNodes, 0 );
				foreach( TreeNode childNode in childNodes )
				{
					// Removal is depth first: each descendant's list entry and node go before the
					// node itself.
					removeTreeNode( childNode );
				}

				// With unique names, the first entry whose Name equals the node text is this
				// node's entry; a node with no matching entry is still removed from the tree.
				PluginStatus pluginStatus = m_pluginList.Find(
					delegate( PluginStatus item ){ return item.Name == node.Text; } );

				if( pluginStatus != null )
				{
					m_pluginList.Remove( pluginStatus );
				}

				// ノード削除
				node.Remove();
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// 指定されたグループ名のグループノードの子に指定したノードを移動させる。
		/// </summary>
		/// <param name="groupName">移動先のグループ名。
		/// 空文字を指定した場合はTreeViewのトップレベルに移動。</param>
		/// <param name="node">移動するノード。</param>
		private void moveTreeNodeToGroup( string groupName, TreeNode node )
		{
			try
			{
				TreeNodeCollection childNode = null;
				// An empty name means the root; groupName must not be null, since its Length is
				// read.
				if( groupName.Length <= 0 )
				{
					childNode = this.tree_plugins.Nodes;
				}
				else
				{
					// The group node is searched for in the whole tree, not only at the root.
					TreeNode groupNode = findNode( groupName, tree_plugins.Nodes );
					if( groupNode != null )
					{
						childNode = groupNode.Nodes;
					}
				}

				// When no node has the group name, childNode stays null and the node is not moved.
				if( childNode != null )
				{
					// Remove detaches the node from its old collection before Add appends it as
					// the last child of the new one.
					node.Remove();
					childNode.Add( node );
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// 指定したノードコレクションから指定した名前のノードを再起的に探し、返します。
		/// </summary>
		/// <param name="nodeName">探すノードの名前</param>
		/// <param name="nodes">探す場所となるノードコレクション</param>
		/// <returns>探したノード。無かった場合はnull。</returns>
		private TreeNode findNode( string nodeName, TreeNodeCollection nodes )
		{
			// The search is depth first, pre-order: a node is checked before its children, and an
			// earlier sibling's subtree is searched fully before a later sibling, so the first
			// match in that order is returned.
			foreach( TreeNode node in nodes )
			{
				if( node.Text == nodeName )
				{
					return node;
				}
				else
				{
					if( node.Nodes.Count > 0 )
					{
						TreeNode foundNode = findNode( nodeName, node.Nodes );
						if( foundNode != null )
						{
							return foundNode;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// 選択しているノードのプラグイン情報を返す。
		/// </summary>
		/// <returns></returns>
		private PluginStatus getSelectedPlugin()
		{
			// Returns null when nothing is selected; the add handler then uses the root, and edit
			// and remove show a message.
			if( tree_plugins.SelectedNode == null )
			{
				return null;
			}

			string nodeName = tree_plugins.SelectedNode.Text;

			// The entry is found by name; a node whose text matches no entry gives null.
			return m_pluginList.Find(
				delegate( PluginStatus item ){ return nodeName == item.Name; } );
		}

		/// <summary>
		/// グループ(プラグインIGroupインターフェースのプラグイン)の一覧を返す。
		/// </summary>
		/// <returns>グループの一覧</returns>
		private string[] getGroupList()
		{
			List<string> groupList = new List<string>();

			foreach( PluginStatus item in m_pluginList )
			{
				// Groups are recognised by the plugin type, not by GroupName; names come back in
				// list order and are given to form_edit as group choices.
				if( item.Plugin is HKPlugin.IHKPluginGroup )
				{
					groupList.Add( item.Name );
				}
			}
			return groupList.ToArray();
		}

		/// <summary>
		/// グループが持つ子供があるかどうか。
		/// </summary>
		/// <param name="groupName">チェックするグループ名。</param>
		/// <returns>子供が居ればtrue。</returns>
		private bool hasChildPlugin( string groupName )
		{
			// True as soon as any entry has this GroupName; only direct members are counted.
			if( m_pluginList.Find(
				delegate( PluginStatus item ){ return item.GroupName == groupName; } ) != null )
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 指定したプラグイン名を持ってるか。
		/// </summary>
		/// <param name="pluginName">探すプラグイン名</param>
		/// <param name="orgPluginStatus">探しに行くプラグインは除く。探しに行くプラグインも入れる場合はnull</param>
		/// <returns>見つかればtrue</returns>
		private bool hasSameName( string pluginName, PluginStatus orgPluginStatus )
		{
			// orgPluginStatus is left out so that an edited entry keeping its own name is not
			// counted as a clash; passing null leaves out nothing.
			if( m_pluginList.Find(
				delegate( PluginStatus item ){ return ( item != orgPluginStatus ) && ( item.Name == pluginName ); } ) != null )
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 名前が被った時に末尾に"~(数字)"を付ける処理。
		/// </summary>
		/// <param name="pluginName">同じ名前が見つかったら"~1"を付ける対象名</param>
		/// <param name="orgPluginStatus">探しに行くプラグインは除く。探しに行くプラグインも入れる場合はnull</param>
		/// <returns>末尾に"~(数字)"を付けた名前</returns>
		private string makeSameName( string pluginName, PluginStatus orgPluginStatus )
		{
			// Recursion stops once no other entry has the name.
			if( m_pluginList.Find(
				delegate( PluginStatus item ){ return ( item != orgPluginStatus ) && ( item.Name == pluginName ); } ) == null )
			{
				return pluginName;
			}
			else
			{
				// The last "~" is used, so only the text after it is treated as a counter.
				int pos = pluginName.LastIndexOf( "~" );
				if( pos != -1 )
				{
					int num;
					try
					{
						// Examples: "Tool" becomes "Tool~1" and "Tool~1" becomes "Tool~2"; for
						// "a~b" the text "b" fails to parse, so num is 1 and the result is "a~1".
						// A counter too large for int also fails and restarts at 1.
						num = int.Parse( pluginName.Substring( pos + 1 ) ) + 1;
					}
					catch
					{
						num = 1;
					}

					pluginName = pluginName.Substring( 0, pos ) +
								"~" + num.ToString();
				}
				else
				{
					pluginName += "~1";
				}

				// The new name is checked again because it may also be taken. Example: with "Tool"
				// and "Tool~1" both present, "Tool" becomes "Tool~1", which is taken, and then
				// "Tool~2".
				return makeSameName( pluginName, orgPluginStatus );
			}
		}

		/// <summary>
		/// 旧バージョンで保存していたCSVから値を取得する際に使用する。
		/// 終了記号の「"」を取り除き、次の要素へ渡せるようにする。
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private string getExceptDoubleQuote( string value )
		{
			//最初が「"」だったら
			string buff = ( value.Length > 0 && value.Substring( 0, 1 ) == "\"" ) ? value.Substring( 1 ) : value;

			// Examples: "\"abc\"" loses its leading quote to give "abc\"", then its trailing quote
			// to give "abc"; a lone "\"" is already empty after the first step; "\"\"" becomes
			// "\"" and the length-1 branch empties it. Unquoted values pass through unchanged.
			if( buff.Length > 1 )
			{
				//最後が「"」だったら
				buff = buff.Substring( buff.Length - 1, 1 ) == "\"" ? buff.Substring( 0, buff.Length - 1 ) : buff;
			}
			else if( buff.Length == 1 )
			{
				//最後が「"」だったら
				buff = buff.Substring( buff.Length - 1, 1 ) == "\"" ? "" : buff;
			}

			return buff;
		}
		#endregion
		#region 登録、編集、削除

		/// <summary>
		/// イベント：プラグイン追加
		/// </summary>
		private void cmd_add_Click( object sender, EventArgs e )
		{
			// The selection is read before the dialog opens; it sets the default group and later
			// the insert position.
			PluginStatus selectedPlugin = getSelectedPlugin();

			PluginDetail pluginDetail = new PluginDetail();
			if( selectedPlugin != null )
			{
				// Default group: the selected group itself, or the selected entry's own group, or
				// the top level when nothing is selected; form_edit may change it.
				if( selectedPlugin.Plugin is HKPlugin.IHKPluginGroup)
				{
					pluginDetail.GroupName = selectedPlugin.Name;
				}
				else
				{
					pluginDetail.GroupName = selectedPlugin.GroupName;
				}
			}
			else
			{
				pluginDetail.GroupName = "";
			}

			form_edit form = new form_edit( pluginDetail, this.getGroupList(), m_pluginList );

			if ( form.ShowDialog() == DialogResult.OK )
			{
				try
				{
					// The name is checked against the whole list only after the dialog, since the
					// user may have typed any name.
					if( this.hasSameName( pluginDetail.Name, null ) )
					{
						pluginDetail.Name = this.makeSameName( pluginDetail.Name, null );
					}

					PluginStatus newPlugin = new PluginStatus( pluginDetail );

					if( selectedPlugin != null )
					{
						// Same group as the selection: the node goes right after the selected node
						// and the entry right after the selected entry, so both orders match.
						if( selectedPlugin.GroupName == newPlugin.GroupName )
						{
							TreeNode selectedNode = this.tree_plugins.SelectedNode;
							addTreeNode( newPlugin, selectedNode, false, false );
							m_pluginList.Insert( m_pluginList.IndexOf( selectedPlugin ) + 1, newPlugin );
						}
						else
						{
							// Example: with group G selected and GroupName left as "G", G's own
							// GroupName differs, so G's node is found and the new node becomes its
							// last child while the entry is appended to the list; an empty or
							// unknown group name leaves targetGroupNode null and the node goes to
							// the root.
							TreeNode targetGroupNode = null;
							if( newPlugin.GroupName.Length > 0 )
							{
								targetGroupNode = this.findNode( newPlugin.GroupName, tree_plugins.Nodes );
							}
							addTreeNode( newPlugin, targetGroupNode, false, targetGroupNode != null );
							m_pluginList.Add( newPlugin );
						}
					}
					else
					{
						this.addTreeNode( newPlugin, null, false, false );
						m_pluginList.Add( newPlugin );
					}
				}
				catch( Exception error )
				{
					MessageBox.Show(
						Properties.Resources.MsgAddError + Properties.Resources.MsgDetail + error.Message,
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error
						);
				}
			}
		}

		/// <summary>
		/// イベント：プラグイン編集
		/// </summary>
		private void cmd_edit_Click( object sender, EventArgs e )
		{
			PluginStatus selectedPlugin = getSelectedPlugin();
			if( selectedPlugin == null )
			{
				MessageBox.Show(
					Properties.Resources.MsgSelectEditPlugin,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation
					);
				return;
			}


			// The dialog edits a PluginDetail copy, so cancelling leaves selectedPlugin untouched.
			PluginDetail pluginDetail = new PluginDetail( selectedPlugin );

			//プラグインの編集フォーム起動
			form_edit form = new form_edit( pluginDetail, this.getGroupList(), m_pluginList );

			if ( form.ShowDialog() == DialogResult.OK )
			{
				try
				{
					// selectedPlugin is passed so that keeping its own name is not treated as a
					// duplicate.
					if( this.hasSameName( pluginDetail.Name, selectedPlugin ) )
					{
						pluginDetail.Name = this.makeSameName( pluginDetail.Name, selectedPlugin );
					}


					//変更元の名前
					string orgName = selectedPlugin.Name;
					// The old name and group are read before expandValue overwrites them;
					// modifyTreeNode needs the old name to find the icon key and the old group to
					// tell whether the node must move.
					string orgGroupName = selectedPlugin.GroupName;

					//グループ名が有った場合、名前を変更した場合は
					//同じグループの機能のGroupNameも変更する
					//(変更元のplugin.GroupNameはコールバック転送時に書き変わってしまうのでダメ)
					if( ( pluginDetail.Type == HKPlugin.PluginType.Group ) &&
						( orgName != pluginDetail.Name ) )
					{
						List<PluginStatus> findPluginList = m_pluginList.FindAll(
							delegate( PluginStatus item ){ return item.GroupName == orgName; } );

						// The members' nodes need no move: they stay under the same group node,
						// whose text modifyTreeNode changes below.
						foreach( PluginStatus findPlugin in findPluginList )
						{
							findPlugin.GroupName = pluginDetail.Name;
						}
					}


					// expandValue copies the edited values into the entry, so from here on its
					// Name and GroupName hold the new values.
					selectedPlugin.expandValue( pluginDetail );

					// ツリー表示を修正
					TreeNode node = tree_plugins.SelectedNode;
					// SelectedNode is the node the entry was taken from in getSelectedPlugin.
					modifyTreeNode( selectedPlugin, node, orgName, orgGroupName );
				}
				catch( Exception error )
				{
					MessageBox.Show(
						Properties.Resources.MsgEditError + Properties.Resources.MsgDetail + error.Message,
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error
						);
				}
			}
		}

		/// <summary>
		/// イベント：プラグイン削除
		/// </summary>
		private void cmd_remove_Click( object sender, EventArgs e )
		{
			PluginStatus plugin = getSelectedPlugin();
			if( plugin == null )
			{
				MessageBox.Show(
					Properties.Resources.MsgSelectRemovePlugin,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation
					);
				return;
			}
			TreeNode node = tree_plugins.SelectedNode;

			try
			{
				// A group with at least one member in the list prompts; on Yes, removeTreeNode
				// deletes the group node, all its descendants and their entries. A plain entry or
				// an empty group is removed directly.
				if( ( plugin.Plugin is HKPlugin.IHKPluginGroup ) && ( hasChildPlugin( plugin.Name ) ) )
				{
					//子供が居る場合
					if( MessageBox.Show(
						Properties.Resources.MsgRemoveChildPluginQuestion,
						Application.ProductName,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question
						) == DialogResult.Yes )
					{
						//子供まで消す場合
						this.removeTreeNode( node );
					}
					else
					{
						//グループ名を知っておく
						string groupName = plugin.GroupName;

						TreeNodeCollection targetNodes;
						// The members move to the collection that held the group (the root or the
						// group's parent) and are appended at its end.
						if( node.Parent == null )
						{
							targetNodes = tree_plugins.Nodes;
						}
						else
						{
							targetNodes = node.Parent.Nodes;
						}

						// Copied to an array because each Remove changes node.Nodes during the
						// loop.
						TreeNode[] childNodes = new TreeNode[node.Nodes.Count];
						node.Nodes.CopyTo( childNodes, 0 );
						foreach( TreeNode childNode in childNodes )
						{
							childNode.Remove();
							targetNodes.Add( childNode );
						}

						// Direct members take the removed group's own GroupName. Example: group G
						// inside P with member X, then X moves under P and its GroupName becomes
						// "P"; with G at the root it becomes "". A subgroup among the members
						// keeps its own members, whose GroupName still names it.
						List<PluginStatus> findPluginList = m_pluginList.FindAll(
							delegate( PluginStatus item )
							{ return item.GroupName == plugin.Name; } );

						foreach( PluginStatus findPlugin in findPluginList )
						{
							findPlugin.GroupName = groupName;
						}

						// The group goes last, after its members have moved out, so node.Remove
						// takes no other node with it.
						m_pluginList.Remove( plugin );
						node.Remove();
					}
				}
				else
				{
					// Plain entries and groups without members are removed from the list and the
					// tree together.
					m_pluginList.Remove( plugin );
					node.Remove();
				}
			}
			catch( Exception error )
			{
				MessageBox.Show(
					Properties.Resources.MsgRemoveError + Properties.Resources.MsgDetail + error.Message,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error
					);
			}
		}
		#endregion
		#region ドラッグ処理

		private void tree_plugins_ItemDrag( object sender, ItemDragEventArgs e )
		{
			TreeView tree = sender as TreeView;
			// Selecting the dragged node highlights it; the drag then offers only Link, which
			// DragOver confirms.
			tree.SelectedNode = e.Item as TreeNode;
			tree.Focus();
			tree.DoDragDrop( e.Item, DragDropEffects.Link );
		}

		void tree_plugins_DragOver( object sender, DragEventArgs e )
		{
			TreeView tree = sender as TreeView;

			// Tree nodes, file lists and the two URL formats are the only data accepted for a
			// drop.
			if( e.Data.GetDataPresent( typeof( TreeNode ) ) ||
				e.Data.GetDataPresent( DataFormats.FileDrop ) ||
				e.Data.GetDataPresent( "UniformResourceLocator" ) ||
				e.Data.GetDataPresent( "UniformResourceLocatorW" ) )
			{
				// Both branches pick Link, the only effect ItemDrag offers; an outside source that
				// allows Move or Link is also shown Link.
				if( ( e.AllowedEffect & DragDropEffects.Move ) == DragDropEffects.Move )
				{
					e.Effect = DragDropEffects.Link;
				}
				else if( ( e.AllowedEffect & DragDropEffects.Link ) == DragDropEffects.Link )
				{
					e.Effect = DragDropEffects.Link;
				}
			}

			//ドラッグ中のマウスの位置のnodeをアクティブにする
			if( e.Effect != DragDropEffects.None )
			{
				// e.X and e.Y are screen coordinates, so they are converted to the tree's client
				// area before hit-testing.
				Point pos = tree.PointToClient( new Point( e.X, e.Y ) );

				tree.Focus();
				TreeNode node = tree.GetNodeAt( pos );
				if( node != null && !node.IsSelected )
				{
					// Selecting the node under the cursor shows where the drop will land; the drop
					// handler hit-tests again rather than reading the selection.
					tree.SelectedNode = node;
				}
			}
		}

		void tree_plugins_DragDrop( object sender, DragEventArgs e )
		{
			TreeView tree = sender as TreeView;

			//Dropされたのがツリービュー内での移動だったら
			if( e.Data.GetDataPresent( typeof( TreeNode ) ) )
			{
				try
				{
					TreeNode source = (TreeNode)e.Data.GetData( typeof( TreeNode ) );
					Point pos = tree.PointToClient( new Point( e.X, e.Y ) );
					TreeNode target = tree.GetNodeAt( pos );
					TreeNode ancestor = target;
					// Walks up from the target through its parents; reaching the source means the
					// target is the source or lies inside it. Example: dragging group G onto its
					// member C goes C to G, so ancestor is not null and the drop is refused,
					// because G cannot be moved under its own descendant.
					while( ( ancestor != null ) && ( ancestor != source ) )
					{
						ancestor = ancestor.Parent;
					}

					//ドロップ先があり、ドラッグ元ともその子孫とも異なる場合
					if( ( target != null ) && ( target != source ) && ( ancestor == null ) )
					{
						// Entries are found by node text; if either is missing, the method returns
						// before anything has moved.
						PluginStatus sourcePlugin = m_pluginList.Find( delegate( PluginStatus item ) { return source.Text == item.Name; } );
						if( sourcePlugin == null )
						{
							return;
						}

						PluginStatus targetPlugin = m_pluginList.Find( delegate( PluginStatus item ) { return target.Text == item.Name; } );
						if( targetPlugin == null )
						{
							return;
						}

						//ノードを追加する
						source.Remove();
						// The source leaves the tree and the list before the target index is read.
						// Example: list A, B, C with A dropped after C becomes B, C with C at 1,
						// and A is inserted at 2.
						m_pluginList.Remove( sourcePlugin );
						if( targetPlugin.Plugin is HKPlugin.IHKPluginGroup )
						{
							// With bit 4 of e.KeyState set, the source becomes a sibling right
							// after the group; otherwise it becomes the group's last child and its
							// entry goes to the end of the list.
							if( ( e.KeyState & 4 ) == 4 )
							{
								TreeNodeCollection nodes;
								if( target.Parent != null )
								{
									nodes = target.Parent.Nodes;
								}
								else
								{
									nodes = tree.Nodes;
								}
								nodes.Insert( nodes.IndexOf( target ) + 1, source );
								m_pluginList.Insert( m_pluginList.IndexOf( targetPlugin ) + 1, sourcePlugin );
							}
							else
							{
								target.Nodes.Add( source );
								m_pluginList.Add( sourcePlugin );
							}
						}
						else
						{
							TreeNodeCollection nodes;
							if( target.Parent != null )
							{
								nodes = target.Parent.Nodes;
							}
							else
							{
								nodes = tree.Nodes;
							}
							// A non-group target gets the source as the next sibling in whichever
							// collection holds it, and the entry right after the target's entry.
							nodes.Insert( nodes.IndexOf( target ) + 1, source );
							m_pluginList.Insert( m_pluginList.IndexOf( targetPlugin ) + 1, sourcePlugin );
						}

						//Parentがあったらそいつのアドレス、なかったら無し
						if( source.Parent != null )
						{
							// GroupName is taken from the new parent node's text, or "" at the
							// root; the parent's entry is found by name, so it needs a matching
							// entry in the list.
							PluginStatus sourceParentPlugin = m_pluginList.Find( delegate( PluginStatus item ) { return source.Parent.Text == item.Name; } );
							sourcePlugin.GroupName = sourceParentPlugin.Name;
						}
						else
						{
							sourcePlugin.GroupName = "";
						}
					}
					else
					{
						// Refused drops (empty space, the node itself or one of its descendants)
						// set Effect to None.
						e.Effect = DragDropEffects.None;
					}
				}
				catch( Exception error )
				{
					MessageBox.Show(
						Properties.Resources.MsgMoveError + Properties.Resources.MsgDetail + error.Message,
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error
						);
				}
			}

			//Dropされたのがファイル移動だったら
			else if( e.Data.GetDataPresent( DataFormats.FileDrop ) )
			{
				try
				{
					// FileDrop data is an array of paths; each one becomes an entry through
					// PluginDetail.
					string[] filenames = (string[])e.Data.GetData( DataFormats.FileDrop );

					Point pos = tree.PointToClient( new Point( e.X, e.Y ) );
					TreeNode target = tree.GetNodeAt( pos );

					foreach( string filename in filenames )
					{
						PluginDetail pluginDetail = new PluginDetail( filename );
						// Each new entry is added to the list before the next file is read, so two
						// dropped files with the same name still get different names.
						if( this.hasSameName( pluginDetail.Name, null ) )
						{
							pluginDetail.Name = this.makeSameName( pluginDetail.Name, null );
						}

						PluginStatus newPlugin = new PluginStatus( pluginDetail );

						PluginStatus targetPlugin = null;
						TreeNode newNode;
						if( target != null )
						{
							targetPlugin = m_pluginList.Find( delegate( PluginStatus item ) { return target.Text == item.Name; } );
							// Same placement rule as for moves: a group target with bit 4 set gets
							// a sibling after it, a group target without it gets a last child, any
							// other target gets a sibling after it, and empty space gives a root
							// node.
							if( ( targetPlugin != null ) && ( targetPlugin.Plugin is HKPlugin.IHKPluginGroup ) )
							{
								if( ( e.KeyState & 4 ) == 4 )
								{
									newNode = this.addTreeNode( newPlugin, target, false, false ); //ターゲットの後ろに追加
								}
								else
								{
									newNode = this.addTreeNode( newPlugin, target, false, true ); //子供として追加
								}
							}
							else
							{
								newNode = this.addTreeNode( newPlugin, target, false, false ); //ターゲットの後ろに追加
							}
						}
						else
						{
							newNode = this.addTreeNode( newPlugin, null, false, false ); //トップレベルに追加
						}

						//確定(ParentがあったらそいつのアドレスをGroupNameに入れる、なかったら無し)
						if( newNode.Parent != null )
						{
							// GroupName is taken from the node's new parent, found by name, or ""
							// at the root.
							PluginStatus newParentPlugin = m_pluginList.Find( delegate( PluginStatus item ) { return newNode.Parent.Text == item.Name; } );
							newPlugin.GroupName = newParentPlugin.Name;
						}
						else
						{
							newPlugin.GroupName = "";
						}

						if( targetPlugin != null )
						{
							// The list position follows the tree: right after the target entry
							// when the node went after the target, at the end when it became a
							// group's child. Example: files A then B dropped on a non-group T are
							// each inserted right after T, giving T, B, A in both.
							if( !( targetPlugin.Plugin is HKPlugin.IHKPluginGroup ) || ( ( e.KeyState & 4 ) == 4 ) )
							{
								m_pluginList.Insert( m_pluginList.IndexOf( targetPlugin ) + 1, newPlugin ); //ターゲットの後ろに追加
							}
							else
							{
								m_pluginList.Add( newPlugin ); //末尾に追加
							}
						}
						else
						{
							m_pluginList.Add( newPlugin ); //末尾に追加
						}
					}
				}
				catch( Exception error )
				{
					MessageBox.Show(
						Properties.Resources.MsgAddError + Properties.Resources.MsgDetail + error.Message,
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error
						);
				}
			}
			//Dropされたのがブラウザからのリンク移動だったら
			else if( e.Data.GetDataPresent( "UniformResourceLocator" ) || e.Data.GetDataPresent( "UniformResourceLocatorW" ) )
			{
				try
				{
					Point pos = tree.PointToClient( new Point( e.X, e.Y ) );
					TreeNode target = tree.GetNodeAt( pos );

					// The URL text is read from the Text format; the URL formats only decide which
					// branch runs.
					string url = (string)e.Data.GetData( DataFormats.Text );
					// A URL drop creates exactly one entry, named through PluginDetail and made
					// unique below.
					PluginDetail pluginDetail = new PluginDetail( url );
					if( this.hasSameName( pluginDetail.Name, null ) )
					{
						pluginDetail.Name = this.makeSameName( pluginDetail.Name, null );
					}

					PluginStatus newPlugin = new PluginStatus( pluginDetail );

					PluginStatus targetPlugin = null;
					TreeNode newNode;
					if( target != null )
					{
						targetPlugin = m_pluginList.Find( delegate( PluginStatus item ) { return target.Text == item.Name; } );
						if( ( targetPlugin != null ) && ( targetPlugin.Plugin is HKPlugin.IHKPluginGroup ) )
						{
							if( ( e.KeyState & 4 ) == 4 )
							{
								newNode = this.addTreeNode( newPlugin, target, false, false ); //ターゲットの後ろに追加
							}
							else
							{
								newNode = this.addTreeNode( newPlugin, target, false, true ); //子供として追加
							}
						}
						else
						{
							newNode = this.addTreeNode( newPlugin, target, false, false ); //ターゲットの後ろに追加
						}
					}
					else
					{
						newNode = this.addTreeNode( newPlugin, null, false, false ); //トップレベルに追加
					}

					//確定(ParentがあったらそいつのアドレスをGroupNameに入れる、なかったら無し)
					if( newNode.Parent != null )
					{
						PluginStatus newParentPlugin = m_pluginList.Find( delegate( PluginStatus item ) { return newNode.Parent.Text == item.Name; } );
						newPlugin.GroupName = newParentPlugin.Name;
					}
					else
					{
						newPlugin.GroupName = "";
					}

					// Same list rule as for file drops: after the target entry unless the node
					// became a group's child or there is no target entry.
					if( ( targetPlugin != null ) && ( !( targetPlugin.Plugin is HKPlugin.IHKPluginGroup ) || ( ( e.KeyState & 4 ) == 4 ) ) )
					{
						m_pluginList.Insert( m_pluginList.IndexOf( targetPlugin ) + 1, newPlugin ); //ターゲットの後ろに追加
					}
					else
					{
						m_pluginList.Add( newPlugin ); //末尾に追加
					}
				}
				catch( Exception error )
				{
					MessageBox.Show(
						Properties.Resources.MsgAddError + Properties.Resources.MsgDetail + error.Message,
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error
						);
				}
			}
			else
			{
				// Any other data is refused.
				e.Effect = DragDropEffects.None;
			}
		}
		#endregion

		void tree_plugins_NodeMouseDoubleClick( object sender, TreeNodeMouseClickEventArgs e )
		{
			// The clicked node is matched to its entry by name; a node without an entry is
			// ignored.
			PluginStatus plugin = m_pluginList.Find(
				delegate( PluginStatus item ){ return item.Name == e.Node.Text; } );

			if( plugin == null )
			{
				return;
			}

			// Double-clicking a group does nothing here.
			if( plugin.Plugin is HKPlugin.IHKPluginGroup )
			{
				return;
			}

			// PerformClick runs cmd_edit_Click, which edits tree_plugins.SelectedNode rather than
			// e.Node.
			cmd_edit.PerformClick();
		}
		#region 旧設定の読み込み
		/// <summary>
		/// Pluginの設定をCSVから読み出す。
		/// </summary>
		/// <remarks>
		/// 旧バージョンでは機能情報を.configファイルに保存しておらず、
		/// CSVに記載していました。
		/// 旧バージョンからの情報移行用です。
		/// </remarks>
		private void cmd_readCSV_Click( object sender, EventArgs e )
		{
			if( this.openFileDialog.ShowDialog() == DialogResult.OK )
			{
				// The file is opened before anything is cleared, so a file that cannot be opened
				// throws before the current entries are lost.
				StreamReader reader = new StreamReader( this.openFileDialog.FileName );

				// The import replaces all entries rather than merging: the list and the tree are
				// both emptied first.
				this.m_pluginList.Clear();
				this.tree_plugins.Nodes.Clear();

				string line;
				while( ( line = reader.ReadLine() ) != null )
				{
					// Fields are split at every comma; quotes are stripped from each field
					// afterwards by getExceptDoubleQuote.
					string[] values = line.Split( new char[] { ',' } );

					// Lines with fewer than eight fields are skipped; only the first six fields
					// are read.
					if( values.Length >= 8 )
					{
						PluginDetail pluginDetail = new PluginDetail();

						pluginDetail.Name = this.getExceptDoubleQuote( values[0] );
						// Since the list was cleared, names are checked only against rows already
						// imported from this file.
						if( this.hasSameName( pluginDetail.Name, null ) )
						{
							pluginDetail.Name = this.makeSameName( pluginDetail.Name, null );
						}
						pluginDetail.IconFile = this.getExceptDoubleQuote( values[1] );
						// Imported entries all go to the top level.
						pluginDetail.GroupName = "";

						// A field of exactly two quote characters stands for an empty value.
						if( values[2] != "\"\"" )
						{
							pluginDetail.Path = this.getExceptDoubleQuote( values[2] );
						}
						else
						{
							pluginDetail.Path = "";
						}

						if( values[3] != "\"\"" )
						{
							pluginDetail.Argument = this.getExceptDoubleQuote( values[3] );
						}
						else
						{
							pluginDetail.Argument = "";
						}

						if( values[4] != "\"\"" )
						{
							pluginDetail.WorkingDirectory = this.getExceptDoubleQuote( values[4] );
						}
						else
						{
							pluginDetail.WorkingDirectory = "";
						}

						// The entry is enabled unless field six reads exactly "Disable"; the
						// comparison is case-sensitive.
						pluginDetail.Enable = this.getExceptDoubleQuote( values[5] ) != "Disable";

						PluginStatus newPlugin = new PluginStatus( pluginDetail );

						// Each row is appended at the root and at the end of the list, so file
						// order is kept in both.
						this.addTreeNode( newPlugin, null, false, false );
						
						this.m_pluginList.Add( newPlugin );
					}
				}
				reader.Close();
			}
		}
		#endregion
	}
}
