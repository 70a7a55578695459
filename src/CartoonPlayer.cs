/*
 * Plays a sequence of panels taken from this object's children. Each click, Jump or Fire press
 * advances Index, shows the next panel and fades in its localized line. On even indices the
 * previous two panels are hidden and the dialog scales out before the new panel appears. _canShow
 * blocks input until the text fade finishes. Past the last panel, the next scene loads and the
 * music fades out.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CartoonPlayer : MonoBehaviour
{
    private const float _transitionTime = 1.5f;


    private GameObject[] _cartoons;
    private bool _canShow;


    [SerializeField]
    private GameObject _dialog;
    [SerializeField]
    private Text _dialogText;
    [SerializeField]
    private AudioSource _music;

    [SerializeField]
    private string _dialogKey;
    [SerializeField]
    private string _nextScene;


    public event UnityAction<int> IndexChanged;


    public int Index
    {
        get;
        private set;
    }


    private void Awake()
    {
        _cartoons = new GameObject[transform.childCount];
        for (int i = 0; i < _cartoons.Length; i++)
        {
            _cartoons[i] = transform.GetChild(i).gameObject;
        }

        _dialogText.text = string.Empty;
        // From() makes the dialog grow from scale 0 to its current scale on load.
        _dialog.transform.DOScale(0, 0.6f).SetEase(Ease.OutBack).From();
    }

    private void Start()
    {
        ShowCartoon(0);
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0) || Input.GetAxis("Jump") > 0 || Input.GetAxis("Fire") > 0)
        {
            NextCartoon();
        }
    }


    private void NextCartoon()
    {
        if (!_canShow)
        {
            return;
        }

        Index++;
        // Listeners get the new index before the bounds check, so at the end they receive a value
        // equal to the panel count.
        if (IndexChanged != null)
        {
            IndexChanged(Index);
        }

        if (Index >= _cartoons.Length)
        {
            _canShow = false;
            SceneLoader.LoadScene(_nextScene);
            
            if (_music != null)
            {
                _music.DOFade(0, 0.25f).SetEase(Ease.Linear);
            }
            
            return;
        }

        if (Index % 2 == 0)
        {
            HideCartoon(Index - 2);
            HideCartoon(Index - 1);

            _dialog.transform.DOScale(0, 0.4f).SetEase(Ease.InBack).OnComplete(() => { _dialogText.text = string.Empty; });

            // This 0.525 s wait outlasts the 0.4 s dialog scale-out before the next panel appears.
            StartCoroutine(Delayed(0.5f + 0.025f, () =>
            {
                ShowCartoon(Index);
                _dialog.transform.DOScale(1, 0.6f).SetEase(Ease.OutBack);
            }));
        }
        else
        {
            ShowCartoon(Index);
        }
    }

    private void ShowCartoon(int index)
    {
        if (index < 0 || index >= _cartoons.Length)
        {
            return;
        }

        _canShow = false;

        GameObject cartoon = _cartoons[index];
        cartoon.SetActive(true);

        // The text dims, switches to the value keyed by _dialogKey, a space and the index, then
        // brightens; only then is input re-enabled.
        _dialogText.DOFade(0.1f, 0.375f).SetEase(Ease.Linear).OnComplete(() =>
        {
            _dialogText.text = SimpleLocalization.Models.Sl.GetValue(_dialogKey + " " + index);
            _dialogText.DOFade(1, 0.375f).SetEase(Ease.Linear).OnComplete(() => { _canShow = true; });
        });
    }

    private void HideCartoon(int index)
    {
        if (index < 0 || index >= _cartoons.Length)
        {
            return;
        }

        _canShow = false;

        GameObject cartoon = _cartoons[index];
        // The panel's first child must carry an Animator with a Hide trigger; the panel is
        // deactivated after _transitionTime.
        Animator animator = cartoon.transform.GetChild(0).GetComponent<Animator>();
        animator.SetTrigger("Hide");

        StartCoroutine(Delayed(_transitionTime, () => { cartoon.SetActive(false); }));
    }

    private IEnumerator Delayed(float delay, UnityAction action)
    {
        yield return new WaitForSeconds(delay);

        if (action != null)
        {
            action.Invoke();
        }
    }
}
