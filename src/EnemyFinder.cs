/*
 * Each frame gathers the colliders within radius of detectionPoint and keeps those matching
 * findObjectType as Enemies. TargetedEnemy then drops destroyed entries, sorts the rest by
 * distance from this object, and sets SelectedTarget to the nearest one, or to null if none
 * remain. Start seeds Enemies from objects tagged Enemy, but the first Update replaces that list.
 * ObjDestroy is static, so every instance shares one flag.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class EnemyFinder : MonoBehaviour
{
    #region DECLARATION

    public static bool ObjDestroy = false;
    public List<Transform> Enemies;
    public Transform SelectedTarget;
    public enum FindObjType { Vehicle, StaticEnemy, Human, FlyObject };
    public FindObjType findObjectType;
    public float radius;
    public Collider[] cols;
    public List<Collider> colListF;
    public Transform detectionPoint;
    #endregion

    #region METHODS

    // Use this for initialization
    void Start()
    {
        SelectedTarget = null;
        Enemies = new List<Transform>();
        AddEnemiesToList();
    }

    public void AddEnemiesToList()
    {
        // Adding enemy to list by tag "Enemy"
        GameObject[] goArray = GameObject.FindGameObjectsWithTag("Enemy");

        foreach (GameObject go in goArray)
        {
            AddTarget(go.transform);
        }
    }

    public void AddTarget(Transform enemy)
    {
        Enemies.Add(enemy);
    }
    public void DistanceToTarget()
    {
        // Distance is measured from this object's position, not from detectionPoint; targets 2 and
        // 5 units away end up in the order [2, 5].
        Enemies.Sort(delegate (Transform t1, Transform t2)
      {
          return Vector3.Distance(t1.transform.position, transform.position).CompareTo(
              Vector3.Distance(t2.transform.position, transform.position));
      });
    }
    public void TargetedEnemy()
    {

        // Unity's null check also matches destroyed objects, so this keeps the sort from reading a
        // dead transform.
        Enemies = Enemies.Where(d => d != null).ToList<Transform>();
        DistanceToTarget();
        if (Enemies.Count > 0)
        {
            SelectedTarget = Enemies[0];
            print(Enemies[0].name);
        }
        else
        {
            SelectedTarget = null;
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(detectionPoint.transform.position, radius);
    }

    // Update is called once per frame
    void Update()
    {
        // The first instance to update after the flag is set clears it and drops Enemies[0],
        // before the list is rebuilt below.
        if (ObjDestroy)
        {
            ObjDestroy = false;
            Enemies.RemoveAt(0);
        }
        cols = Physics.OverlapSphere(detectionPoint.transform.position, radius);
        // There is one entry per collider, so an object with several colliders in range can appear
        // more than once in Enemies.
        colListF = cols.ToList();
        if (findObjectType == FindObjType.Human)
        {
            Enemies = colListF.Where(d => d.GetComponent<AICharacterControl>() != null && d.GetComponent<AICharacterControl>().gameObject.tag == "Human").Select(d => d.transform).ToList<Transform>();
            TargetedEnemy();
        }
        if (findObjectType == FindObjType.Vehicle)
        {
            Enemies = colListF.Where(d => d.GetComponent<VehicleControl>() != null).Select(d => d.transform).ToList<Transform>();
            TargetedEnemy();
        }
        if (findObjectType == FindObjType.FlyObject)
        {
            Enemies = colListF.Where(d => d.GetComponent<BulletHitterController>() != null).Select(d => d.transform).ToList<Transform>();
            TargetedEnemy();
        }
        if (findObjectType == FindObjType.StaticEnemy)
        {
            Enemies = colListF.Where(d => d.gameObject.tag == "staticEnemy").Select(d => d.transform).ToList<Transform>();
            TargetedEnemy();
        }
    }
    #endregion
}
