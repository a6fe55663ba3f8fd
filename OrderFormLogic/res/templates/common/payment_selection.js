<script>
/* Zahlungsart vorwaehlen; die Lastschriftfelder nur bei Lastschrift zeigen */
function paymentChanged() {
    var sepa = document.getElementById("sepa_fields");
    var radios = document.getElementsByName("payment");
    for (var i = 0; i < radios.length; i++) {
        if (sepa && radios[i].value == "directdebit") {
            sepa.style.display = radios[i].checked ? "" : "none";
        }
    }
}
(function () {
    var radios = document.getElementsByName("payment");
    for (var i = 0; i < radios.length; i++) {
        radios[i].checked = (radios[i].value == "{{defaultPayment}}");
        radios[i].onclick = paymentChanged;
    }
    paymentChanged();
})();
</script>
