/*
 * Fills caller-supplied lookup tables with Korean, Chinese or Japanese text for the split
 * container's design-time category names, property and event descriptions, and designer interface
 * strings. A call looks only at the language prefix of the culture name and adds every entry of
 * the matching block through Hashtable.Add. Every table is keyed by the English text, so each
 * language block adds the same set of keys and differs only in the values. Because Add throws
 * ArgumentException on an existing key, the same tables cannot be filled twice for one language,
 * and a table that already holds any of these keys makes the call stop part way through with the
 * earlier entries left in place.
 */
namespace C1.Util.Localization
{
	using System.Collections;

	/// <summary>
	/// Has no fields or instance members; the tables it fills are created and kept by the caller.
	/// </summary>
	internal class LocalizationTableLoader
	{
		/// <summary>
		/// cultureName must be non-null because StartsWith is called on it directly. A name with
		/// none of the three prefixes, such as "en-US", "de" or the empty string, adds nothing and
		/// leaves all tables as they were.
		/// </summary>
		internal static void AddTranslations(Hashtable descriptions, Hashtable categories, Hashtable strings, Hashtable extraStrings, string cultureName)
		{
			// The three checks are separate ifs rather than else-ifs, yet no name can begin with
			// two of "ko", "zh" and "ja", so at most one block runs; "ko-KR", for example, adds
			// only the Korean entries. The single-argument StartsWith compares under the current
			// culture and is case-sensitive, so the prefix must be lower case as in standard
			// culture names.
			if (cultureName.StartsWith("ko"))
			{
				// Category keys are the English names given to the category attribute; each block
				// adds exactly these four: Action, Appearance, Behavior and Layout.
				categories.Add("Action", "실행");
				categories.Add("Appearance", "외관");
				categories.Add("Behavior", "행동");
				categories.Add("Layout", "레이아웃");
				// Description keys are a bare type name or "Type.Member"; the type prefix keeps
				// container and panel members apart, so C1SplitContainer.BorderColor and
				// C1SplitterPanel.BorderColor are distinct keys with their own text.
				descriptions.Add("C1SplitContainer", "크기 조정 가능한 고정 패널에 대한 컨테이너");
				descriptions.Add("C1SplitContainer.Panels", "패널의 모음");
				// Long descriptions are whole sentences stored as single values; a Hashtable holds
				// them as object references, so a value read back must be cast to string.
				descriptions.Add("C1SplitContainer.UpdateNestedContainers", "스타일 속성을 변경할 경우, 그것이 중첩된 분할 컨테이너에도 영향을 미치는 지 여부를 나타냅니다.");
				descriptions.Add("C1SplitContainer.VisualStyle", "C1SplitContainer 컨트롤의 시각적 스타일을 가져오거나 설정합니다.");
				descriptions.Add("C1SplitContainer.UseSizingCursor", "분할 커서 대신 스플리터에 대해 크기 조정 커서를 표시해야 할 지 여부를 나타냅니다.");
				descriptions.Add("C1SplitContainer.BorderColor", "C1SplitContainer의 경계 색상을 지정합니다.");
				descriptions.Add("C1SplitContainer.FixedLineColor", "고정 분할 라인의 색상.");
				descriptions.Add("C1SplitContainer.CollapsingAreaColor", "축소 영역의 색상.");
				descriptions.Add("C1SplitContainer.CollapsingCueColor", "축소 핸들 위에 나타나는 작은 삼각형 그림의 색상.");
				descriptions.Add("C1SplitContainer.EnlargeCollapsingHandle", "축소 해들로 큰 이미지를 표시해야 할 지 여부를 나타냅니다.");
				// CollapsedToolTip and CollapsingToolTip appear under both C1SplitContainer and
				// C1SplitterPanel, each pair under its own type prefix.
				descriptions.Add("C1SplitContainer.CollapsedToolTip", "축소된 패널의 확장 핸들에 대한 설명 텍스트.");
				descriptions.Add("C1SplitContainer.CollapsingToolTip", "확장된 패널의 축소 핸들에 대한 설명 텍스트.");
				descriptions.Add("C1SplitContainer.HeaderBackColor", "C1SplitterPanel 머리글의 배경색.");
				descriptions.Add("C1SplitContainer.HeaderForeColor", "C1SplitterPanel 머리글의 전경색.");
				descriptions.Add("C1SplitContainer.SplitterColor", "스플리터 요소의 색상.");
				descriptions.Add("C1SplitContainer.SplitterMovingColor", "사용자가 움직이는 스플리터의 색상.");
				descriptions.Add("C1SplitContainer.SplitterMovingOpacity", "사용자가 움직이는 스플리터의 불투명도.");
				descriptions.Add("C1SplitContainer.BorderWidth", "분할 컨테이너의 경계 너비를 지정합니다.");
				descriptions.Add("C1SplitContainer.BoldHeaderFont", "패널의 머리글에 굵은 글꼴을 사용하는지 여부를 나타냅니다.");
				descriptions.Add("C1SplitContainer.LineBelowHeader", "패널의 머리글 아래에 가로선을 표시해야 할 지 여부를 나타냅니다.");
				descriptions.Add("C1SplitContainer.HeaderLineWidth", "패널의 머리글 아래에 나타내는 가로선의 너비를 지정합니다.");
				descriptions.Add("C1SplitContainer.SplitterWidth", "스플리터 요소의 너비를 지정합니다.");
				descriptions.Add("C1SplitContainer.FixedLineWidth", "고정 분할 선의 너비를 지정합니다.");
				descriptions.Add("C1SplitContainer.HeaderHeight", "C1SplitterPanel 머리글의 높이를 지정합니다.");
				// None of the description values carry format placeholders; each is stored as
				// finished text.
				descriptions.Add("C1SplitContainer.HeaderTextOffset", "패널 캡션 텍스트의 오프셋 값(픽셀 단위)을 지정합니다.");
				descriptions.Add("C1SplitContainer.ToolTipGradient", "도구설명에 대한 배경 그라디언트를 지정합니다.");
				descriptions.Add("C1SplitterPanel.BorderColor", "C1SplitterPanel의 경계 색상을 지정합니다.");
				descriptions.Add("C1SplitterPanel.BorderWidth", "C1SplitterPanel의 경계 너비를 지정합니다.");
				descriptions.Add("C1SplitterPanel.Padding", "C1SplitterPanel의 내부 간격을 지정합니다.");
				descriptions.Add("C1SplitterPanel.Collapsible", "패널을 축소할 수 있는지 여부를 나타냅니다.");
				descriptions.Add("C1SplitterPanel.CollapsedToolTip", "축소된 상태에서 패널의 핸들에 대한 도구설명 텍스트.");
				descriptions.Add("C1SplitterPanel.CollapsingToolTip", "확장된 패널의 축소 핸들에 대한 도구설명 텍스트.");
				descriptions.Add("C1SplitterPanel.ResizeWhileDragging", "사용자가 스플리터를 드래그 하는 동안 패널의 크기가 변경되어야 하는지 여부를 나타냅니다.");
				descriptions.Add("C1SplitterPanel.Dock", "어느 패널의 경계가 그 부모 C1SplitContainer로 고정되었는지를 지정합니다.");
				descriptions.Add("C1SplitterPanel.SizeRatio", "패널의 크기를 전체 남의 영역에 대한 퍼센트로 지정합니다.");
				descriptions.Add("C1SplitterPanel.KeepRelativeSize", "소유자 컨테이너의 크기가 변경되었을 때 패널이 그 상대적인 크기를 지속적으로 유지하려고 하는지 여부를 나타냅니다.");
				descriptions.Add("C1SplitterPanel.Resizable", "패널이 스플리터와 크기를 조정할 수 있는지 여부를 나타냅니다.");
				descriptions.Add("C1SplitterPanel.Height", "패널의 높이를 지정합니다.");
				descriptions.Add("C1SplitterPanel.Width", "패널의 너비를 지정합니다.");
				descriptions.Add("C1SplitterPanel.MinHeight", "패널의 최소 높이를 지정합니다.");
				descriptions.Add("C1SplitterPanel.MinWidth", "패널의 최소 너비를 지정합니다.");
				descriptions.Add("C1SplitterPanel.Text", "패널 캡션을 지정합니다.");
				descriptions.Add("C1SplitterPanel.HeaderBackColor", "패널 머리글의 배경색.");
				descriptions.Add("C1SplitterPanel.HeaderForeColor", "패널 머리글의 전경색.");
				descriptions.Add("C1SplitterPanel.HeaderTextAlign", "패널 캡션 텍스트의 정렬을 지정합니다.");
				descriptions.Add("C1SplitterPanel.HeaderLineColor", "패널의 머리글 아래에 나타나는 가로선의 색상을 지정합니다.");
				// Event descriptions such as HeaderClick and DrawSplitter share this table with
				// property descriptions; the key alone does not mark a member as an event.
				descriptions.Add("C1SplitterPanel.HeaderClick", "패널의 머리글을 클릭했을때 발생합니다.");
				descriptions.Add("C1SplitterPanel.HeaderDoubleClick", "패널의 머리글을 더블 클릭했을때 발생합니다.");
				descriptions.Add("C1SplitterPanel.DrawHeader", "패널의 머리글의 배경이 다시 색칠되어야 할 때 발생합니다.");
				descriptions.Add("C1SplitterPanel.DrawSplitter", "패널 스플리터가 다시 색칠되어야 할 경우에 발생합니다.");
				// Interface strings are keyed by their exact English text, including any mnemonic
				// ampersand and format placeholder, so a lookup must pass the literal as written,
				// for example "&Reset" and not "Reset".
				strings.Add("Add Panel", "패널 추가");
				strings.Add("Edit Panels", "패널 편집");
				strings.Add("Visual Style", "시각적 스타일");
				strings.Add("Splitter Width", "스플리터 너비");
				strings.Add("Splitter Color", "스플리터 색상");
				strings.Add("Fixed Line Color", "고정 라인 색상");
				strings.Add("Header Height", "머리글 높이");
				strings.Add("Line Below Header", "머리글 아래 선");
				strings.Add("About C1SplitContainer", "C1SplitContainer에 대하여");
				strings.Add("Dock in Parent Container", "부모 컨네이너 내에 고정");
				strings.Add("Undock in Parent Container", "부모 컨네이너에 분리");
				strings.Add("Text", "텍스트");
				strings.Add("Text Align", "텍스트 정렬");
				strings.Add("Border Width", "경계 폭");
				strings.Add("Dock", "고정");
				strings.Add("Keep Relative Size", "상대적 크기의 유지");
				strings.Add("Resizable", "크기 조정 가능");
				strings.Add("Resize While Dragging Splitter", "스플리터 드래그 중 크기 조정");
				strings.Add("Collapsible", "축소 가능");
				// Korean keeps the ampersand in front of the translated word, so the marked
				// character is the first Hangul syllable rather than the English letter.
				strings.Add("&Categorized", "&범주화");
				strings.Add("&Alphabetic", "&알파벳순");
				strings.Add("&Reset", "&재설정");
				strings.Add("&Description", "&설명");
				// Placeholders {0} and {1} survive in every translation so the same String.Format
				// arguments still fit; a translated pattern naming an index the caller does not
				// supply would make String.Format throw FormatException.
				strings.Add("{0}.{1} Collection Editor", "{0}.{1} 모음 편집기");
				strings.Add("Panel {0}", "패널 {0}");
				// The literal "Panel 1" has its own entry beside the "Panel {0}" pattern, so both
				// the fixed and the formatted form can be looked up.
				strings.Add("Panel 1", "패널 1");
				strings.Add("Add a new C1SplitterPanel", "새 C1SplitterPanel 추가");
				strings.Add("Expand {0}", "확장 {0}");
				// Expand {0} and Minimize {0} take one argument each; the Korean value puts the
				// verb before the placeholder, keeping the English order.
				strings.Add("Minimize {0}", "최소화 {0}");
			}
			// Chinese block, entered for any name starting with "zh", such as "zh-CN" or "zh-TW";
			// both receive the same values because only the prefix is tested.
			if (cultureName.StartsWith("zh"))
			{
				categories.Add("Action", "动作");
				categories.Add("Appearance", "属性变更");
				categories.Add("Behavior", "行为");
				categories.Add("Layout", "布局");
				descriptions.Add("C1SplitContainer", "可以改变大小的停靠面板的容器。");
				descriptions.Add("C1SplitContainer.Panels", "面板集合。");
				descriptions.Add("C1SplitContainer.UpdateNestedContainers", "表示是否样式属性的改变同样会影响嵌套的分隔容器。");
				descriptions.Add("C1SplitContainer.VisualStyle", "获取或设置C1SplitContainer控件的视觉样式。");
				descriptions.Add("C1SplitContainer.UseSizingCursor", "表示调整大小光标是否应当出现在分隔线上，用以替代分割光标。");
				descriptions.Add("C1SplitContainer.BorderColor", "指定C1SplitContainer的边框颜色。");
				descriptions.Add("C1SplitContainer.FixedLineColor", "固定的分界线的颜色。");
				descriptions.Add("C1SplitContainer.CollapsingAreaColor", "收起区域的颜色。");
				descriptions.Add("C1SplitContainer.CollapsingCueColor", "绘制在折叠按钮上的小三角的颜色。");
				descriptions.Add("C1SplitContainer.EnlargeCollapsingHandle", "表示大图像是否应当出现在折叠按钮上。");
				descriptions.Add("C1SplitContainer.CollapsedToolTip", "折叠的面板上的展开按钮的提示文本的文本内容。");
				descriptions.Add("C1SplitContainer.CollapsingToolTip", "展开的面板上的折叠按钮的提示文本的文本内容。");
				descriptions.Add("C1SplitContainer.HeaderBackColor", "C1SplitterPanel标头的背景色。");
				descriptions.Add("C1SplitContainer.HeaderForeColor", "C1SplitterPanel标头的前景色。");
				descriptions.Add("C1SplitContainer.SplitterColor", "分隔元素的颜色。");
				descriptions.Add("C1SplitContainer.SplitterMovingColor", "正在被用户移动的分隔线的颜色。");
				descriptions.Add("C1SplitContainer.SplitterMovingOpacity", "正在被用户移动的分隔线的不透明等级。");
				descriptions.Add("C1SplitContainer.BorderWidth", "指定分隔容器的边框宽度。");
				descriptions.Add("C1SplitContainer.BoldHeaderFont", "表示是否面板标头使用粗体字体。");
				descriptions.Add("C1SplitContainer.LineBelowHeader", "表示一条水平线是否应当显示在面板标头下方。");
				descriptions.Add("C1SplitContainer.HeaderLineWidth", "指定显示在面板标头下方的水平线的宽度。");
				descriptions.Add("C1SplitContainer.SplitterWidth", "指定分隔元素的宽度。");
				descriptions.Add("C1SplitContainer.FixedLineWidth", "指定固定的分界线的宽度。");
				descriptions.Add("C1SplitContainer.HeaderHeight", "指定C1SplitterPanel标头的高度。");
				descriptions.Add("C1SplitContainer.HeaderTextOffset", "指定面板标题文本的偏移值（以像素为单位）。");
				descriptions.Add("C1SplitContainer.ToolTipGradient", "指定提示文本的渐变背景。");
				descriptions.Add("C1SplitterPanel.BorderColor", "指定C1SplitterPanel的边框颜色。");
				descriptions.Add("C1SplitterPanel.BorderWidth", "指定C1SplitterPanel的边框宽度。");
				descriptions.Add("C1SplitterPanel.Padding", "C1SplitterPanel的内部间距。");
				descriptions.Add("C1SplitterPanel.Collapsible", "表示面板是否可以收起。");
				descriptions.Add("C1SplitterPanel.CollapsedToolTip", "处于折叠状态面板的展开按钮的提示文本的文本内容。");
				descriptions.Add("C1SplitterPanel.CollapsingToolTip", "处于展开状态面板的折叠按钮的提示文本的文本内容。");
				descriptions.Add("C1SplitterPanel.ResizeWhileDragging", "表示用户拖拽分隔线时是否改变面板的大小。");
				descriptions.Add("C1SplitterPanel.Dock", "指定面板的哪一边停靠到父C1SplitContainer容器。");
				descriptions.Add("C1SplitterPanel.SizeRatio", "指定面板的全部的剩余区域的尺寸，以百分比表示。");
				descriptions.Add("C1SplitterPanel.KeepRelativeSize", "表示面板是否在父容器的尺寸发生变化时尝试保持相对大小。");
				descriptions.Add("C1SplitterPanel.Resizable", "表示面板是否可以被分隔线改变尺寸。");
				descriptions.Add("C1SplitterPanel.Height", "指定面板的高度。");
				descriptions.Add("C1SplitterPanel.Width", "指定面板的宽度。");
				descriptions.Add("C1SplitterPanel.MinHeight", "指定面板的最小高度。");
				descriptions.Add("C1SplitterPanel.MinWidth", "指定面板的最小宽度。");
				descriptions.Add("C1SplitterPanel.Text", "指定面板标题。");
				descriptions.Add("C1SplitterPanel.HeaderBackColor", "面板标头的背景色。");
				descriptions.Add("C1SplitterPanel.HeaderForeColor", "面板标头的前景色。");
				descriptions.Add("C1SplitterPanel.HeaderTextAlign", "指定面板标题文本的对齐方式。");
				descriptions.Add("C1SplitterPanel.HeaderLineColor", "指定面板标头下方显示的水平线的颜色。");
				descriptions.Add("C1SplitterPanel.HeaderClick", "当单击面板标头时发生。");
				descriptions.Add("C1SplitterPanel.HeaderDoubleClick", "当双击面板标头时发生。");
				descriptions.Add("C1SplitterPanel.DrawHeader", "当需要重绘面板标头背景时发生。");
				descriptions.Add("C1SplitterPanel.DrawSplitter", "当需要重绘面板分隔线时发生。");
				// Chinese interface strings use the same English keys, so "Add Panel" maps here to
				// 添加面板 just as it maps to 패널 추가 in the Korean block.
				strings.Add("Add Panel", "添加面板");
				strings.Add("Edit Panels", "编辑面板");
				strings.Add("Visual Style", "视觉样式");
				strings.Add("Splitter Width", "分隔线宽度");
				strings.Add("Splitter Color", "分隔线颜色");
				strings.Add("Fixed Line Color", "固定线颜色");
				strings.Add("Header Height", "标头高度");
				strings.Add("Line Below Header", "标头下方的线");
				strings.Add("About C1SplitContainer", "关于C1SplitContainer");
				strings.Add("Dock in Parent Container", "停靠到父容器");
				strings.Add("Undock in Parent Container", "取消父容器停靠");
				strings.Add("Text", "文本");
				strings.Add("Text Align", "文本对齐");
				strings.Add("Border Width", "边框宽度");
				strings.Add("Dock", "停靠");
				strings.Add("Keep Relative Size", "保持相对尺寸");
				strings.Add("Resizable", "可改变大小");
				strings.Add("Resize While Dragging Splitter", "拖拽分隔线改变大小");
				strings.Add("Collapsible", "可折叠");
				// Chinese moves the mnemonic into a trailing full-width parenthesis: "&Reset"
				// becomes 重置（&R）, so the marked letter stays R as in English.
				strings.Add("&Categorized", "分类（&C）");
				strings.Add("&Alphabetic", "按字母顺序（&A）");
				strings.Add("&Reset", "重置（&R）");
				strings.Add("&Description", "描述（&D）");
				strings.Add("{0}.{1} Collection Editor", "{0}.{1} 集合编辑器");
				strings.Add("Panel {0}", "面板 {0}");
				strings.Add("Panel 1", "面板 1");
				strings.Add("Add a new C1SplitterPanel", "添加一个新的C1SplitterPanel");
				strings.Add("Expand {0}", "展开 {0}");
				// Like the other blocks, the Chinese block ends with the same two one-argument
				// patterns, so a caller formatting them passes the same argument in every
				// language.
				strings.Add("Minimize {0}", "最小化 {0}");
			}
			// Japanese block, entered for names such as "ja-JP".
			if (cultureName.StartsWith("ja"))
			{
				categories.Add("Action", "アクション");
				categories.Add("Appearance", "表示");
				categories.Add("Behavior", "動作");
				categories.Add("Layout", "レイアウト");
				// The Japanese descriptions are keyed identically to the Korean and Chinese ones;
				// only the values change, so a new member needs its key added to all three blocks
				// to be translated in each language.
				descriptions.Add("C1SplitContainer", "サイズ変更可能なパネルで構成されるコンテナコントロール");
				descriptions.Add("C1SplitContainer.Panels", "パネルのコレクションです。");
				descriptions.Add("C1SplitContainer.UpdateNestedContainers", "ネストされたコンテナのスタイルを変更するかどうかを示します。");
				descriptions.Add("C1SplitContainer.VisualStyle", "コントロールの外観を決定する値を取得または設定します。");
				descriptions.Add("C1SplitContainer.UseSizingCursor", "サイズ変更のカーソルを使用するかどうかを示します。");
				descriptions.Add("C1SplitContainer.BorderColor", "コントロールの周りに描画する境界線の色を指定します。");
				descriptions.Add("C1SplitContainer.FixedLineColor", "固定線の色を指定します。");
				descriptions.Add("C1SplitContainer.CollapsingAreaColor", "折りたたみ領域の色を指定します。");
				descriptions.Add("C1SplitContainer.CollapsingCueColor", "折りたたみハンドルの三角形の色を指定します。");
				descriptions.Add("C1SplitContainer.EnlargeCollapsingHandle", "折りたたみハンドルに大きいイメージを使用するかどうかを示します。");
				descriptions.Add("C1SplitContainer.CollapsedToolTip", "折りたたみ時のハンドルに表示するツールチップのテキストを取得または設定します。");
				descriptions.Add("C1SplitContainer.CollapsingToolTip", "展開時のハンドルに表示するツールチップのテキストを取得または設定します。");
				descriptions.Add("C1SplitContainer.HeaderBackColor", "ヘッダの背景色を指定します。");
				descriptions.Add("C1SplitContainer.HeaderForeColor", "ヘッダの前景色を指定します。");
				descriptions.Add("C1SplitContainer.SplitterColor", "分割境界線の色を指定します。");
				descriptions.Add("C1SplitContainer.SplitterMovingColor", "ドラッグ時の分割境界線の色を指定します。");
				descriptions.Add("C1SplitContainer.SplitterMovingOpacity", "ドラッグ時の分割境界線の透過率を指定します。");
				descriptions.Add("C1SplitContainer.BorderWidth", "コントロールの周りに描画する境界線の幅を指定します。");
				descriptions.Add("C1SplitContainer.BoldHeaderFont", "ヘッダに太字のフォントを使用するかどうかを示します。");
				descriptions.Add("C1SplitContainer.LineBelowHeader", "ヘッダ下に線を表示するかどうかを示します。");
				descriptions.Add("C1SplitContainer.HeaderLineWidth", "ヘッダ下に表示する線の幅を指定します。");
				descriptions.Add("C1SplitContainer.SplitterWidth", "分割境界線の幅を指定します。");
				descriptions.Add("C1SplitContainer.FixedLineWidth", "固定線の幅を指定します。");
				descriptions.Add("C1SplitContainer.HeaderHeight", "ヘッダの高さを指定します。");
				descriptions.Add("C1SplitContainer.HeaderTextOffset", "ヘッダのテキストのオフセット値を指定します。");
				descriptions.Add("C1SplitContainer.ToolTipGradient", "ツールチップの背景のスタイルを指定します。");
				// These panel border descriptions reuse the container's wording, yet they stay
				// separate keys and can be edited independently.
				descriptions.Add("C1SplitterPanel.BorderColor", "コントロールの周りに描画する境界線の色を指定します。");
				descriptions.Add("C1SplitterPanel.BorderWidth", "コントロールの周りに描画する境界線の幅を指定します。");
				descriptions.Add("C1SplitterPanel.Padding", "C1SplitterPanelのパディング値を指定します。");
				descriptions.Add("C1SplitterPanel.Collapsible", "パネルが折りたたみ可能とするかどうかを示します。");
				descriptions.Add("C1SplitterPanel.CollapsedToolTip", "折りたたみ時のハンドルに表示するツールチップのテキストを取得または設定します。");
				descriptions.Add("C1SplitterPanel.CollapsingToolTip", "展開時のハンドルに表示するツールチップのテキストを取得または設定します。");
				descriptions.Add("C1SplitterPanel.ResizeWhileDragging", "ドラッグ時にパネルをリサイズするかどうかを示します。");
				descriptions.Add("C1SplitterPanel.Dock", "コンテナーに固定されるコントロールの境界線を定義します。");
				descriptions.Add("C1SplitterPanel.SizeRatio", "パネルのサイズをパーセンテージで指定します。");
				descriptions.Add("C1SplitterPanel.KeepRelativeSize", "親コンテナがリサイズさいれた際にサイズの相関性を維持するかどうかを示します。");
				descriptions.Add("C1SplitterPanel.Resizable", "パネルサイズの変更を可能にするかどうかを示します。");
				descriptions.Add("C1SplitterPanel.Height", "パネルの高さを指定します。");
				descriptions.Add("C1SplitterPanel.Width", "パネルの幅を指定します。");
				descriptions.Add("C1SplitterPanel.MinHeight", "パネルの最小の高さを指定します。");
				descriptions.Add("C1SplitterPanel.MinWidth", "パネルの最小の幅を指定します。");
				descriptions.Add("C1SplitterPanel.Text", "パネルのテキストを指定します。");
				descriptions.Add("C1SplitterPanel.HeaderBackColor", "ヘッダの背景色を指定します。");
				descriptions.Add("C1SplitterPanel.HeaderForeColor", "ヘッダの前景色を指定します。");
				descriptions.Add("C1SplitterPanel.HeaderTextAlign", "パネルのテキストの配置を指定します。");
				descriptions.Add("C1SplitterPanel.HeaderLineColor", "ヘッダ下に表示する線の色を指定します。");
				descriptions.Add("C1SplitterPanel.HeaderClick", "ヘッダがクリックされたときに発生します。");
				descriptions.Add("C1SplitterPanel.HeaderDoubleClick", "ヘッダがダブルクリックされたときに発生します。");
				descriptions.Add("C1SplitterPanel.DrawHeader", "ヘッダの背景色が描画されるときに発生します。");
				descriptions.Add("C1SplitterPanel.DrawSplitter", "分割境界線が描画されるときに発生します。");
				strings.Add("Add Panel", "パネルの追加");
				strings.Add("Edit Panels", "パネルの編集");
				// The value equals its key, so the entry exists and a lookup returns the English
				// text itself.
				strings.Add("Visual Style", "Visual Style");
				strings.Add("Splitter Width", "分割境界線の幅");
				strings.Add("Splitter Color", "分割境界線の色");
				strings.Add("Fixed Line Color", "固定線の色");
				strings.Add("Header Height", "ヘッダの高さ");
				strings.Add("Line Below Header", "ヘッダ下に固定線を表示する");
				// The Japanese value adds a trailing ellipsis that the English key lacks; the key
				// must still be matched exactly as "About C1SplitContainer".
				strings.Add("About C1SplitContainer", "C1SplitContainerのバージョン情報...");
				strings.Add("Dock in Parent Container", "親コンテナーにドッキングする");
				strings.Add("Undock in Parent Container", "親コンテナーでドッキングを解除する");
				strings.Add("Text", "テキスト");
				strings.Add("Text Align", "テキストの配置");
				strings.Add("Border Width", "境界線の幅");
				strings.Add("Dock", "ドッキング");
				strings.Add("Keep Relative Size", "サイズの相関性を維持する");
				strings.Add("Resizable", "サイズの変更を可能にする");
				strings.Add("Resize While Dragging Splitter", "ドラッグ時にリサイズする");
				strings.Add("Collapsible", "折りたたみ可能にする");
				// These four Japanese values carry no ampersand, so the translated text has no
				// mnemonic marker.
				strings.Add("&Categorized", "項目別");
				strings.Add("&Alphabetic", "アルファベット順");
				strings.Add("&Reset", "リセット");
				strings.Add("&Description", "説明");
				strings.Add("{0}.{1} Collection Editor", "{0}.{1} コレクションエディタ");
				// No space precedes the placeholder here, unlike the Korean and Chinese values, so
				// "Panel {0}" formatted with 2 gives パネル2.
				strings.Add("Panel {0}", "パネル{0}");
				strings.Add("Panel 1", "パネル1");
				strings.Add("Add a new C1SplitterPanel", "新しいC1SplitterPanelの追加");
				// The placeholder moves to the front of the Japanese text; each pattern is stored
				// whole, so a translation can put {0} wherever its grammar needs.
				strings.Add("Expand {0}", "{0}を展開する");
				strings.Add("Minimize {0}", "{0}を折りたたむ");
			}
		}
	}
}
