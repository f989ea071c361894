/*
 * An empty component: it declares no fields or methods, so it adds no behaviour.
 */
using UnityEngine;

public class RankItem : MonoBehaviour {

}
