using System;

/// <summary>
/// A node of a list laid out by Unit.setGridListData.
/// </summary>
public interface IAutoLayoutNode
{
    void SetData(VO vo, Action<VO> clickBack);
}
