using UnityEngine;

[System.Serializable]
public class UIControl
{
	public string m_Name;
	public bool m_Visible = true;
	protected Rect m_Rect;

	/// <summary>
	/// Built from one UILayout line: name, type, x, y, width, height, art, text; the rectangle's
	/// x and y are its top-left corner.
	/// </summary>
	public UIControl(string[] layout)
	{
		m_Name = layout[0];
		m_Rect = new Rect(float.Parse(layout[2]), float.Parse(layout[3]), float.Parse(layout[4]), float.Parse(layout[5]));
	}

	public virtual void SetVisible(bool b) { m_Visible = b; }
	public virtual Rect GetDimensions() { return m_Rect; }
	public virtual void SetDimensions(Rect r) { m_Rect = r; }
	public virtual void SetPos(Vector2 pos) { _SetPos(pos); }
	public virtual Vector2 _GetPos() { return new Vector2(m_Rect.x, m_Rect.y); }
	public virtual void _SetPos(Vector2 pos)
	{
		m_Rect.x = pos.x;
		m_Rect.y = pos.y;
	}
	public virtual void Move(Vector2 delta) { _SetPos(_GetPos() + delta); }
	public virtual float Width() { return m_Rect.width; }
	public virtual float Height() { return m_Rect.height; }
	public virtual void Draw() {}
}
