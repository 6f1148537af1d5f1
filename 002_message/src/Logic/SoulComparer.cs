/*
 * Sorts chip items so that chips with enough count to compose come first, then by quality
 * descending, position ascending, count descending, template id descending and id descending.
 */
using System.Collections;

namespace Logic
{
	/// <summary>
	/// 碎片排序
	/// </summary>
	internal class SoulComparer : IComparer
	{
		public SoulComparer()
		{
			
		}
		public int Compare(object x, object y)
		{
			// Both arguments must be PropItemVO; anything else becomes null and the count checks
			// below throw.
			PropItemVO left = x as PropItemVO;
			PropItemVO right = y as PropItemVO;
			// A composable chip beats one that is not, whatever its quality. For example, 10 of 10
			// sorts before 3 of 10.
			if (left.mCount >= left.mComposeCount && right.mCount < right.mComposeCount)
			{
				return -1;
			}
			if (right.mCount >= right.mComposeCount && left.mCount < left.mComposeCount)
			{
				return 1;
			}
			if (left.mQuality == right.mQuality)
			{
				if (left.mPos == right.mPos)
				{
					if (left.mCount == right.mCount)
					{
						if (left.mTemplateId == right.mTemplateId)
						{
							return -left.mId.CompareTo(right.mId);
						}
						else
						{
							return -left.mTemplateId.CompareTo(right.mTemplateId);
						}
					}
					else
					{
						return -left.mCount.CompareTo(right.mCount);
					}
				}
				else
				{
					return left.mPos.CompareTo(right.mPos);
				}
			}
			else
			{
				return -left.mQuality.CompareTo(right.mQuality);
			}
		}
	}
}
