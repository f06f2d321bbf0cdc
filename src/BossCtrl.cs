/*
 * Controls a walking enemy that crosses the screen, carries a floating health bar and, while
 * alive, casts a ray along that bar to hurt anything on layer 8. Start caches components, detaches
 * the bar and sizes it to full health. hpDown lowers health and the bar width together, since the
 * bar is drawn nowhp world units wide. Update first waits out delayTimes, then moves, flips and
 * places the bar, casts the ray, and wraps the enemy to the far side once it leaves the viewport,
 * resetting speed, health and the double-damage flag there. Other scripts call NpcTurnround and
 * set isDamageDouble from their triggers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BossCtrl : MonoBehaviour
{
    Camera c;
    Rigidbody2D r2;
    Animator ani;
    /// <summary>
    /// Update negates this when moving right and uses it unchanged when moving left.
    /// </summary>
    float scale = 1.0f;
    float speeds = 8.0f;
    float nowhp = 10;
    public float hp = 10;

    public bool canChange = false;
    public bool isLeftToRight = true;
    public GameObject hpBar;

    public bool isBoss = true;
    public bool isDamageDouble = false;

    public float delayTimes;



    // Start is called before the first frame update
    void Start()
    {
        c = Camera.main;
        scale = this.transform.localScale.x;
        r2 = this.GetComponent<Rigidbody2D>();
        ani = this.GetComponent<Animator>();
        // This is the int overload of Random.Range, so the speed is a whole number from 5 to 9,
        // with the upper bound excluded.
        speeds = Random.Range(5, 10);

        // Unparenting stops the bar from flipping with the enemy's scale, and Update then places
        // it by world position each frame.
        hpBar.transform.parent = null;
        hpBar.transform.localScale = new Vector3(1, 1, 1);
        hpBar.GetComponent<SpriteRenderer>().size = new Vector2(hp, Screen.height * 0.005f);
        nowhp = hp;
    }

    public bool isLife()
    {
        if (nowhp > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void hpDown(float values)
    {
        // Bosses ignore hits above 90. Below that, a boss takes a third of the hit, doubled while
        // isDamageDouble is set, so 30 becomes 10, or 20 when doubled.
        if (values > 90 && isBoss) { return; }//death board
        float damage = values;
        if (isBoss) { damage /= 3; }//rate

        if (isDamageDouble) { damage *= 2; }

        // Clamps health at zero so the bar width never goes negative.
        if (nowhp < damage)
        {
            nowhp = 0;
        }
        else
        {
            nowhp -= damage;
        }
        hpBar.GetComponent<SpriteRenderer>().size = new Vector2(nowhp, Screen.height * 0.005f);
    }

    void setRay(float distanceValues)
    {
        // At nowhp 1 or less the ray length of |distance| - 1 would be zero or negative, so no ray
        // is cast.
        if (nowhp <= 1) { return; }
        Debug.DrawRay(this.transform.position + new Vector3(0.0f, 6.0f, 0.0f), new Vector3(distanceValues, 0.0f, 0.0f), Color.blue);
        // The ray starts 6 units above the enemy, points in the sign of distanceValues and stops
        // one unit short of the bar's span, so at nowhp 10 it covers 9 units. A hit without
        // miyakoCtrl throws, and the empty catch swallows it.
        RaycastHit2D hit = Physics2D.Raycast(this.transform.position + new Vector3(0.0f, 6.0f, 0.0f), new Vector3(distanceValues, 0.0f, 0.0f), Mathf.Abs(distanceValues) - 1f, 1 << 8);
        if (hit)
        {
            try
            {
                hit.collider.gameObject.GetComponent<miyakoCtrl>().getDamage(this.transform.localScale.x);
            }
            catch
            {

            }
        }
    }

    public void NpcTurnround()
    {
        isLeftToRight = !isLeftToRight;
    }

    // Update is called once per frame
    void Update()
    {
        // During the delay only the animator parameter is set, and velocity is left as it was.
        if (delayTimes > 0)
        {
            delayTimes -= Time.deltaTime;
            ani.SetInteger("mission", 0);
            return;
        }

        if (isLeftToRight)
        {
            r2.velocity = new Vector3(speeds, r2.velocity.y, 0.0f);
            this.transform.localScale = new Vector3(scale * -1f, scale, scale);
            ani.SetInteger("mission", 1);
            // The bar's centre sits nowhp/2 ahead, so its near edge stays at the enemy and it
            // extends nowhp units in the walking direction, at 77% of the viewport height.
            hpBar.transform.position = new Vector3(this.transform.position.x + (nowhp / 2), c.ViewportToWorldPoint(new Vector3(0.0f, 0.77f, 0.0f)).y, 0.0f);
            setRay(nowhp);
        }
        else
        {
            r2.velocity = new Vector3(speeds * -1f, r2.velocity.y, 0.0f);
            this.transform.localScale = new Vector3(scale, scale, scale);
            ani.SetInteger("mission", 1);
            hpBar.transform.position = new Vector3(this.transform.position.x - (nowhp / 2), c.ViewportToWorldPoint(new Vector3(0.0f, 0.77f, 0.0f)).y, 0.0f);
            setRay(nowhp * -1f);
        }



        if (isLeftToRight)
        {
            // Past 1.25 of the viewport width the enemy jumps to -0.4, left of the screen, with a
            // new speed, a new dollClothCtrl setting and full health.
            Vector3 nowWorld = c.WorldToViewportPoint(this.transform.position);
            if (nowWorld.x > 1.25f)
            {
                this.transform.position = new Vector3(c.ViewportToWorldPoint(new Vector3(-0.4f, -5.0f, 0.0f)).x, 0.0f, this.transform.position.z);
                speeds = Random.Range(5, 10);
                this.gameObject.GetComponent<dollClothCtrl>().NpcRandomSetting();
                if (canChange)
                {
                    // With canChange set, one roll in three sends the enemy left on the next pass.
                    if (Random.Range(0, 3) == 0)
                    {
                        isLeftToRight = false;
                    }
                    else
                    {
                        isLeftToRight = true;
                    }
                }
                hpBar.GetComponent<SpriteRenderer>().size = new Vector2(hp, Screen.height * 0.005f);
                nowhp = hp;
                isDamageDouble = false;
                // This return matters: if the roll turned the enemy left, the check below would
                // find x near -0.4, which is under -0.25, and wrap it straight back to the right.
                return;
            }
        }
        if (!isLeftToRight)
        {
            Vector3 nowWorld = c.WorldToViewportPoint(this.transform.position);
            // This mirrors the right-side wrap: below -0.25 the enemy reappears at 1.4 of the
            // viewport width.
            if (nowWorld.x < -0.25f)
            {
                this.transform.position = new Vector3(c.ViewportToWorldPoint(new Vector3(1.4f, -5.0f, 0.0f)).x, 0.0f, this.transform.position.z);
                speeds = Random.Range(5, 10);
                this.gameObject.GetComponent<dollClothCtrl>().NpcRandomSetting();
                if (canChange)
                {
                    if (Random.Range(0, 3) == 0)
                    {
                        isLeftToRight = false;
                    }
                    else
                    {
                        isLeftToRight = true;
                    }
                }
                hpBar.GetComponent<SpriteRenderer>().size = new Vector2(hp, Screen.height * 0.005f);
                nowhp = hp;
                isDamageDouble = false;
            }
        }
    }
}
