/*
 * Coordinates pairs of panels that can be open together, as listed in `coexists`. When a panel
 * opens, `CheckCoexistsOn` finds a pair containing it whose partner is already active and calls
 * that pair's `DoMove`. When a panel closes, `CheckCoexistsOff` resets the closed side's slot and,
 * if the partner is still active, calls the partner's reset-move. Both checks stop at the first
 * pair whose partner is active.
 */
using UnityEngine;

public class CoexistJoinFighter : MonoBehaviour 
{
    public CoexistConfig[] coexists = null;

    private int max = 0;

    void Awake()
    {
        // The count is cached once here, so the loops use the array length seen at `Awake`.
        max = coexists.Length;
    }

    public void CheckCoexistsOn(GameObject ui)
    {
        if (coexists != null && ui!=null)
        {
            // Pairs whose partner is inactive or null are skipped and the search goes on; only the
            // first pair with an active partner acts.
            for (int i = 0;i < max; i++)
            {
                CoexistConfig n = coexists[i];
                if (n.secondOpen == ui)
                {
                    if (n.firstOpen != null && n.firstOpen.active)
                    {
                        n.DoMove();
                        break;
                    }
                }
                else if (n.firstOpen == ui)
                {
                    if (n.secondOpen != null && n.secondOpen.active)
                    {
                        n.DoMove();
                        break;
                    }
                }

            }
        }
    }

    public void CheckCoexistsOff(GameObject ui)
    {
        if (coexists != null && ui != null)
        {
            for (int i = 0; i < max; i++)
            {
                CoexistConfig n = coexists[i];
                if (n.secondOpen == ui)
                {
                    // The closed second panel is reset even when the first is inactive; in that
                    // case there is no break, so later pairs holding the same panel are reset too.
                    n.DoReset2();
                    if (n.firstOpen != null && n.firstOpen.active)
                    {
                        n.DoReset1Move();
                        break;
                    }
                }
                else if (n.firstOpen == ui)
                {
                    // Mirror of the branch above with the roles of first and second swapped.
                    n.DoReset1();
                    if (n.secondOpen != null && n.secondOpen.active)
                    {
                        n.DoReset2Move();
                        break;
                    }
                }

            }
        }
    }
}
