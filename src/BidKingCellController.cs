/*
 * Fills one ranking row, turning the zero-based order into a one-based rank shown beside the name
 * and price.
 */
using UnityEngine;


public class BidKingCellController : MonoBehaviour
{
	public UILabel m_priceLabel;
	public UILabel m_orderLabel;
	public UILabel m_unionNameLabel;
	
	public void SetData(int order, string name, int price)
	{
		m_orderLabel.text = (order + 1).ToString();
		m_unionNameLabel.text = name;
		m_priceLabel.text  = price.ToString();
	}
	
}
