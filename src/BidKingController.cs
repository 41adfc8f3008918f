/*
 * Runs the king power bid panel. On enable it asks the server for the remaining time, loads the
 * bids from the shared Client.GVGMgr.kingPowerInfo, sorts them and serves them to a table view as
 * its data source. The lowest accepted bid is the first sorted amount raised by ten percent and
 * rounded up, and it is prefilled in the input. A bid list event re-runs the refresh, and a time
 * event resets the countdown that Update ticks once a second. Submitting checks the input and asks
 * for confirmation before sending the bid.
 */
using net_protocol;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;


public class BidKingController : MonoBehaviour, ILKUITableViewDataSourceInterface
{
	public LKUITableView m_tableView;
	public GameObject m_cellPrefab;
	
	
	/// <summary>
	/// Rebuilt by RefreshUI; table row i shows bidList[i], so row 0 is displayed as rank 1.
	/// </summary>
	List<PBUnionBid> bidList = new List<PBUnionBid>();
	
	
	public UILabel m_input;
	
	/// <summary>
	/// Minimum accepted bid. It starts at 0 and keeps its previous value when the info is null or
	/// holds no bids.
	/// </summary>
	int mShowPrice;
	
	
	void OnEnable()
	{
		CClientSendMessage.SendKingPowerRemainTime();
		RefreshUI();
		// Paired with the removals in OnDisable, so a disabled panel receives no refreshes.
		Singleton<Client>.Instance.UpdateKingPowerBidList +=  RefreshUI;
		Singleton<Client>.Instance.UpdateKingPowerTime += UpdateKingPowerTimes;
	}
	void OnDisable()
	{
		Singleton<Client>.Instance.UpdateKingPowerBidList -=  RefreshUI;
		Singleton<Client>.Instance.UpdateKingPowerTime -= UpdateKingPowerTimes;
	}
	
	private void RefreshUI()
	{
		bidList.Clear();
		S2CKingPowerInfo kingpower = Client.GVGMgr.kingPowerInfo;
		// Set before ReloadData so the table reads its rows from this object.
		m_tableView.dataSource = this;
		if(kingpower!=null)
		{
			bidList.AddRange(kingpower.bidList);
			seconds = kingpower.timecount;
			// Restarts the countdown and draws the current time at once, without waiting for the
			// first one-second tick.
			m_updateTimeFlag = true;
			updateTimes();
			if(bidList.Count>0)
			{
				KingBidCompare compare = new KingBidCompare();
				bidList.Sort(new System.Comparison<PBUnionBid>(compare.Compare));
				// Example: a first sorted amount of 1001 gives 1101.1, which is rounded up to
				// 1102.
				mShowPrice = Mathf.CeilToInt(bidList[0].amount*1.1f);
			}
		}
		m_input.text = mShowPrice.ToString();
		m_tableView.ReloadData();
	}
	
	
	public LKUITableViewCell TableViewCellAtIndexPath(LKUITableView tableView,int index)
	{
		// Reuses an inactive cell with this identifier if the table has one; otherwise it
		// instantiates the prefab.
		LKUITableViewCell cell = tableView.GetUnactivedCell("bidKingCell");
		if(cell==null)
		{
			cell = (Instantiate(m_cellPrefab) as GameObject).GetComponent<LKUITableViewCell>();
		}
		PBUnionBid bid = bidList[index];
		BidKingCellController controller = cell.GetComponent<BidKingCellController>();
		controller.SetData(index,bid.unionName,bid.amount);
		return cell;
	}
	
	public int NumberOfRowsForTableView(LKUITableView tableView)
	{
		return bidList.Count;
	}
	
	void OnSubmitPrice()
	{
		// Empty input is ignored and shows no tip.
		if(m_input.text.Length>0)
		{
			int price = -1;
			// TrimStart and TrimEnd with an empty char array strip whitespace.
			string s = m_input.text.TrimStart(new char[]{});
			s = s.TrimEnd(new char[]{});
			// CheckNumber rejects leading zeros and values outside the int range, so the zero trim
			// below leaves the text unchanged and the parse cannot throw.
			if(CheckNumber(s))
			{
				//数字
				price = int.Parse(s.TrimStart(new char[]{'0'}));
				// A bid under the minimum shows a tip and puts the minimum back into the input.
				if(price<mShowPrice)
				{
				  Client.DoTishiCentre(0, CDataMgr.GetText(3347) , 1);	
					m_input.text = mShowPrice.ToString();
					return;
				}
				MessageBox box = new MessageBox();
				// Nothing is sent unless the user confirms.
				box.Show(string.Format(CDataMgr.GetText(7307),price),gameObject,delegate() {
					// Sends the checked price the user confirmed.
					CClientSendMessage.SendKingPowerBid(price);
				},null);
			}
			else
			{
				//非数字
			  Client.DoTishiCentre(0, CDataMgr.GetText(7070) , 1);
				// Non-numeric input is also replaced by the minimum.
				m_input.text = mShowPrice.ToString();
			}
		}
	}
	
	bool CheckNumber(string text)
	{
		Regex regex = new Regex(@"^[0-9]+$");
		Match match = regex.Match(text);
		// Digits only, with no leading zero and within the int range, so "0", "007" and
		// "9999999999" fail.
		int value;
		if(match.Success && !text.StartsWith("0") && int.TryParse(text, out value))
		{
			return true;
		}
		return false;
	}
	public UILabel m_TimeLabel;
	bool m_updateTimeFlag; 
	/// <summary>
	/// While the flag is on, the countdown ticks once per accumulated second. mDelta goes back to 0
	/// rather than losing 1, so the fraction left over past the second is dropped.
	/// </summary>
	void Update()
	{
		if(m_updateTimeFlag)
		{
			mDelta += Time.deltaTime;
			if(mDelta>=1)
			{
				updateTimes();
				mDelta = 0;
			}
		}
	}
	
	float mDelta;
	int seconds;
	
	
	/// <summary>
	/// Shows the seconds as hh:mm:ss and then counts down by one; at zero or below it stops ticking
	/// and clears the label. Example: 3725 seconds shows 01:02:05.
	/// </summary>
	void updateTimes()
	{
		if(seconds>0)
		{
			// Hours are not wrapped.
			int hour = seconds/3600;
			int minute = seconds/60%60;
			int second = seconds %60;
			m_TimeLabel.text = string.Format("{0:d2}:{1:d2}:{2:d2}",hour,minute,second);
			seconds--;
		}
		else
		{
			m_updateTimeFlag = false;
			m_TimeLabel.text = string.Empty;
		}
	}
	
	void UpdateKingPowerTimes(int remainTimes)
	{
		// Sets the seconds and starts ticking again if it had stopped.
		seconds = remainTimes;
		m_updateTimeFlag = true;
	}
}
