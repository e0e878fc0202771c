using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Prism.Commands;
using SybeNix.Component;
using SybeNix.Module.Enum;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace SybeNix.Tests
{
	/// <summary>
	/// The shape work behind the design panel's commands (007), on stand-in shapes. The view models
	/// are made without their constructors, which name WPF views that Mono cannot load; each gets a
	/// Parent whose ShapeRange is the selection, as DesignViewModel sets it.
	/// </summary>
	public class ComponentTests
	{
		readonly Slide slide;

		public ComponentTests()
		{
			slide = new Application().Presentations.Add().Slides.Add(1, PpSlideLayout.ppLayoutBlank);
		}

		Shape Box(float left, float top, float width, float height) =>
			slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, left, top, width, height);

		ShapeRange Range(params Shape[] shapes) => slide.Shapes.Range(shapes.Select(s => s.Name).ToArray());

		static ShapeRange Selected(Shape shape) => ((Application)shape.Application).ActiveWindow.Selection.ShapeRange;

		static T Panel<T>(ShapeRange selection) where T : BasicViewModel
		{
			var design = (DesignViewModel)FormatterServices.GetUninitializedObject(typeof(DesignViewModel));
			typeof(DesignViewModel).GetField("enumerable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(design, new DelegateCommandBase[0]);
			design.ShapeRange = selection;
			var panel = (T)FormatterServices.GetUninitializedObject(typeof(T));
			typeof(BasicViewModel).GetField("<Parent>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(panel, design);
			return panel;
		}

		[Fact]
		public void GroupMakesOneGroupAndSelectsIt()
		{
			var a = Box(0, 0, 10, 10);
			var panel = Panel<SelectionViewModel>(Range(a, Box(20, 0, 10, 10)));
			Assert.True(panel.GroupCommand.CanExecute());
			panel.GroupCommand.Execute();
			var group = slide.Shapes[1];
			Assert.Equal(1, slide.Shapes.Count);
			Assert.Equal(MsoShapeType.msoGroup, group.Type);
			Assert.Equal(2, group.GroupItems.Count);
			Assert.Equal(group.Id, Selected(group)[1].Id);
		}

		[Fact]
		public void UngroupSelectsTheFormerMembers()
		{
			var a = Box(0, 0, 10, 10);
			var group = Range(a, Box(20, 0, 10, 10)).Group();
			var loose = Box(40, 0, 10, 10);
			Assert.False(Panel<SelectionViewModel>(Range(loose)).UnGroupCommand.CanExecute());
			var panel = Panel<SelectionViewModel>(Range(group));
			Assert.True(panel.UnGroupCommand.CanExecute());
			panel.UnGroupCommand.Execute();
			Assert.Equal(3, slide.Shapes.Count);
			Assert.Equal(2, Selected(a).Count);
		}

		[Fact]
		public void UngroupAllFlattensNestedGroupsAndSelectsEveryLeaf()
		{
			var a = Box(0, 0, 10, 10);
			var inner = Range(a, Box(20, 0, 10, 10)).Group();
			var outer = Range(inner, Box(40, 0, 10, 10)).Group();
			Panel<SelectionViewModel>(Range(outer)).UnGroupAllCommand.Execute();
			Assert.Equal(3, slide.Shapes.Count);
			Assert.All(slide.Shapes.OfType<Shape>(), s => Assert.Equal(MsoShapeType.msoAutoShape, s.Type));
			Assert.Equal(3, Selected(a).Count);
		}

		[Fact]
		public void ZOrderMovesTheSelection()
		{
			var a = Box(0, 0, 10, 10);
			var b = Box(0, 0, 10, 10);
			var panel = Panel<SelectionViewModel>(Range(a));
			panel.ZOrderCommand.Execute(MsoZOrderCmd.msoBringToFront);
			Assert.Equal(2, a.ZOrderPosition);
			Assert.Equal(1, b.ZOrderPosition);
		}

		[Theory]
		[InlineData(ResizesEnum.Width, 200, 100, 100, 40)]
		[InlineData(ResizesEnum.Height, 200, 100, 40, 50)]
		[InlineData(ResizesEnum.Size, 200, 100, 100, 50)]
		[InlineData(ResizesEnum.Left, 10, 100, 230, 40)]
		[InlineData(ResizesEnum.Right, 110, 100, 90, 40)]
		[InlineData(ResizesEnum.Top, 200, 10, 40, 130)]
		[InlineData(ResizesEnum.Bottom, 200, 60, 40, 40)]
		public void ResizeMatchesTheFirstShape(ResizesEnum resize, float left, float top, float width, float height)
		{
			var first = Box(10, 10, 100, 50);
			var other = Box(200, 100, 40, 40);
			other.LockAspectRatio = MsoTriState.msoTrue;
			new ResizeShapesManager().Apply(Range(first, other), resize);
			Assert.Equal(new[] { left, top, width, height }, new[] { other.Left, other.Top, other.Width, other.Height });
			Assert.Equal(new[] { 10f, 10f, 100f, 50f }, new[] { first.Left, first.Top, first.Width, first.Height });
			Assert.Equal(MsoTriState.msoTrue, other.LockAspectRatio);
		}

		[Fact]
		public void ExchangePositionSwapsRectanglesAndZOrderOrOnlyCentres()
		{
			var a = Box(0, 0, 100, 50);
			var b = Box(200, 100, 40, 40);
			var panel = Panel<SizeViewModel>(Range(a, b));
			Assert.True(panel.ExchangePositionForceCommand.CanExecute());
			panel.ExchangePositionForceCommand.Execute();
			Assert.Equal(new[] { 200f, 100f, 40f, 40f }, new[] { a.Left, a.Top, a.Width, a.Height });
			Assert.Equal(new[] { 0f, 0f, 100f, 50f }, new[] { b.Left, b.Top, b.Width, b.Height });
			Assert.Equal(new[] { 2, 1 }, new[] { a.ZOrderPosition, b.ZOrderPosition });

			// The plain exchange moves each shape's centre to the other's, keeping sizes.
			panel.ExchangePositionCommand.Execute();
			Assert.Equal(new[] { 30f, 5f, 40f, 40f }, new[] { a.Left, a.Top, a.Width, a.Height });
			Assert.Equal(new[] { 170f, 95f, 100f, 50f }, new[] { b.Left, b.Top, b.Width, b.Height });
		}

		[Fact]
		public void ConvertToFreeFormNeedsAutoShapesAndMakesFreeforms()
		{
			var a = Box(0, 0, 10, 10);
			var text = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0, 20, 50, 20);
			Assert.False(Panel<VectorViewModel>(Range(a, text)).ConvertToFreeFormCommand.CanExecute());
			var panel = Panel<VectorViewModel>(Range(a));
			Assert.True(panel.ConvertToFreeFormCommand.CanExecute());
			panel.ConvertToFreeFormCommand.Execute();
			Assert.Equal(MsoShapeType.msoFreeform, a.Type);
		}

		[Fact]
		public void MergeTakesTwoOrMoreShapesButNoGroup()
		{
			var a = Box(0, 0, 10, 10);
			var b = Box(20, 0, 10, 10);
			Assert.True(Panel<VectorViewModel>(Range(a, b)).MergeShapesCommand.CanExecute(MsoMergeCmd.msoMergeUnion));
			var group = Range(a, b).Group();
			Assert.False(Panel<VectorViewModel>(Range(group, Box(40, 0, 10, 10))).MergeShapesCommand.CanExecute(MsoMergeCmd.msoMergeUnion));
		}

		[Fact]
		public void ReleaseCompoundPathCheckLeavesTheShapeAlone()
		{
			var a = Box(0, 0, 10, 10);
			Assert.True(Panel<VectorViewModel>(Range(a)).ReleaseCompoundPathCommand.CanExecute());
			Assert.Equal(MsoShapeType.msoAutoShape, a.Type);
			Assert.Equal(1, slide.Shapes.Count);
		}

		[Fact]
		public void TextSettingsGoToEveryTextShapeButNotOnSelection()
		{
			var box = Box(0, 0, 10, 10);
			var text = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0, 20, 50, 20);
			var line = slide.Shapes.AddLine(0, 0, 10, 10);
			var panel = Panel<ShapeFormatViewModel>(Range(box, line, text));
			panel.SelectedAutoSizeType = MsoAutoSize.msoAutoSizeTextToFitShape;
			panel.IsWordWrap = true;
			Assert.All(new[] { box, text }, s => Assert.Equal(MsoAutoSize.msoAutoSizeTextToFitShape, s.TextFrame2.AutoSize));
			Assert.All(new[] { box, text }, s => Assert.Equal(MsoTriState.msoTrue, s.TextFrame2.WordWrap));

			// A new selection only shows the last shape's settings; the other shapes keep theirs.
			text.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeShapeToFitText;
			text.TextFrame2.WordWrap = MsoTriState.msoFalse;
			typeof(ShapeFormatViewModel).GetMethod("Exec", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, null);
			Assert.Equal(MsoAutoSize.msoAutoSizeShapeToFitText, panel.SelectedAutoSizeType);
			Assert.False(panel.IsWordWrap);
			Assert.Equal(MsoAutoSize.msoAutoSizeTextToFitShape, box.TextFrame2.AutoSize);
			Assert.Equal(MsoTriState.msoTrue, box.TextFrame2.WordWrap);
		}
	}
}
